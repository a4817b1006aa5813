/*
 * Turns pointer input into movement of the frame's potential. A press on the dragger center starts
 * the frame and level. Each drag sends the screen position plus the grab offset to updatePotential
 * and moves the dragger to the frame's current point. Release locks input and completes the level.
 * Reset, hooked to the frame's reset event, returns everything to the start point and restarts the
 * hint arrows.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using DG.Tweening;
using VectorFormation;


public class QMDragger : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler, IDragger
{

	public Transform dragger;

	public GameObject draggerCenter;
    public Animator circleDragger;

    public GameObject releaseHint;
    public GameObject dragHint;

    public LayerMask mask;
    public RectTransform dragHintAnim;

    /// <summary>
    /// True while a drag is in progress; set by a press on the center and cleared by Reset.
    /// </summary>
    public bool isEnabled;
    /// <summary>
    /// Set on release so that later drags or releases are ignored until Reset or
    /// LockInteraction(false).
    /// </summary>
    private bool isLocked;

    [Range(0.1f, 10f)]
    public float fakeDPI;

    public GraphicRaycaster graphicRaycaster;

    private bool ignorePath;
    public float xMinLimit = Mathf.NegativeInfinity;
    public float xMaxLimit = Mathf.Infinity;
    public float yMinLimit = Mathf.NegativeInfinity;
    public float yMaxLimit = Mathf.Infinity;

    private Vector2 lastPosition = Vector2.zero;
    /// <summary>
    /// Screen-space gap between the dragger and the press point, so dragging keeps the grab point
    /// instead of snapping the center to the pointer.
    /// </summary>
    private Vector2 offset = Vector2.zero;
    private Vector2 potentialOffset = Vector2.zero;
    private Vector3 startDraggerPosition;

    public void LockInteraction (bool value)
    {
        isLocked = value;
    }

    private void Start ()
    {
        // Reset adds a vertical potential offset to this stored idle position.
        startDraggerPosition = circleDragger.transform.localPosition;


        releaseHint.SetActive(false);
        // Every frame reset also resets the dragger.
        QuantumMoves.Frame.qFrame.onFrameReset += Reset;
        // IdleSwitch first runs after 10 s, then every 5 s.
        InvokeRepeating("IdleSwitch", 10, 5);
        ScaleDragger();
    }
    /// <summary>
    /// Scans the x axis from the start for the sample nearest the current x and stops once the
    /// distance grows, so it needs an ascending axis. For axis 0,1,2,3 and x 1.2, the distances are
    /// 1.2, 0.2, 0.8, so it stops at index 2 and uses potential[1]. It returns that potential minus
    /// the current point's y, and with an empty axis it returns minus y.
    /// </summary>
    private float GetPotentialOffsetY()
    {
        float[] potential = QuantumMoves.Frame.qFrame.getPotential(0);
        float[] xAxis = QuantumMoves.Frame.qFrame.getXAxis(0);
        float currentX = QuantumMoves.Frame.qFrame.getCurrentPoint(0).x;
        float minDiff = Mathf.Infinity;
        float diff;
        float y = 0;
        for (int i = 0; i < xAxis.Length; i++)
        {
            diff = Mathf.Abs(xAxis[i] - currentX);
            if (minDiff > diff)
            {
                minDiff = diff;
                y = potential[i];

            }
            else {
                break;
            }
            
        }
        return y - QuantumMoves.Frame.qFrame.getCurrentPoint(0).y;

    }
    private void AnimateHelperArrows(string direction)
    {
        Vector2 movePosition = Vector2.zero;
        // Running tweens are killed first so repeated calls don't stack endless loops.
        dragHintAnim.DOKill();
        dragHintAnim.GetComponent<CanvasGroup>().DOKill();
        switch (direction)
        {
            case "left":
                dragHintAnim.GetComponent<CanvasGroup>().alpha = 1;
                dragHintAnim.anchoredPosition = new Vector2(-1f, 0);
                movePosition = new Vector2(-3f, 0);
                dragHintAnim.transform.rotation = Quaternion.Euler(0, 180, 180);
                break;

            case "right":
                dragHintAnim.GetComponent<CanvasGroup>().alpha = 1;
                dragHintAnim.transform.rotation = Quaternion.Euler(0, 180, 0);
                dragHintAnim.anchoredPosition = new Vector2(1f, 0);
                movePosition = new Vector2(3f, 0);
                break;
            case "down":
                dragHintAnim.GetComponent<CanvasGroup>().alpha = 1;
                dragHintAnim.transform.rotation = Quaternion.Euler(0, 180, 90);
                dragHintAnim.anchoredPosition = new Vector2(0, -1f);
                movePosition = new Vector2(0, -3f);
                break;

            default:
                dragHintAnim.GetComponent<CanvasGroup>().alpha = 0;
                return;
        }
        // "left", "right" and "down" start the arrow one unit from center and loop it out to three
        // units while it fades; loops run until the next DOKill.
        dragHintAnim.DOAnchorPos(movePosition, 1.5f).SetLoops(-1);
        dragHintAnim.GetComponent<CanvasGroup>().DOFade(0, 1.5f).SetLoops(-1).SetEase(Ease.InOutQuad);
    }


    /// <summary>
    /// Enlarges the dragger on screens under 10 inches diagonal, by 0.1 per missing inch. For
    /// example, 5 inches gives scale 1.5.
    /// </summary>
    private void ScaleDragger()
    {

        float dpiScale = 0.1f;
        float minSizeInInches = 10f;

        float screenPhysicalSize = CalculatePhysicalScreenSize();

        if (screenPhysicalSize < minSizeInInches)
        {
            dragger.localScale = Vector3.one + Vector3.one * dpiScale * (minSizeInInches - screenPhysicalSize);
        }
    }

    /// <summary>
    /// Diagonal in pixels divided by dpi. For example, 1920x1080 is about 2203 px, which at 440 dpi
    /// is about 5 inches.
    /// </summary>
    private float CalculatePhysicalScreenSize()
    {
        
        float physicalSize;

        //calculate the diagonal size in pixels
        float a = Mathf.Pow(Camera.main.pixelWidth, 2);
        float b = Mathf.Pow(Camera.main.pixelHeight, 2);
        float c = a + b;
        c = Mathf.Sqrt(c);

        physicalSize = c / Screen.dpi;

        return physicalSize;
    }

    public void OnPointerDown (PointerEventData eventData) {
        // Presses are ignored during a drag, while locked, or with no current level.
        if (isEnabled || isLocked || LevelManager.currentLevel == null) return;

        // Only the primary pointer counts, and only while the left mouse button is held.
        if (eventData.pointerId > 0 || !Input.GetMouseButton(0))
        {
            return;
        }

        QuantumMoves.Frame.dragger.circleDragger.SetInteger("Success", -1);

        AnimateHelperArrows("none");

        List<RaycastResult> results = new List<RaycastResult>();
        // UI raycast decides whether the press hit the center object; presses elsewhere only hide
        // the arrows.
        graphicRaycaster.Raycast(eventData, results);

        for (int i = 0; i < results.Count; i++)
        {
            if (results[i].gameObject == draggerCenter)
            {
                lastPosition = eventData.position;
                Vector2 nowScreenPos = Camera.main.WorldToScreenPoint(dragger.transform.position);
                offset = nowScreenPos - lastPosition;

                isEnabled = true;

                dragHint.SetActive(false);
                 
                // Frame start, data console start and level reset happen before the animation
                // triggers.
                QuantumMoves.Frame.qFrame.start();
                QuantumMoves.DataConsole.StartDragging();
                QuantumMoves.MainLoop.ResetLevel();
                circleDragger.ResetTrigger("Idle");
                circleDragger.SetTrigger("Activate");
                
                // The depth is the circle's distance from the camera, so the point lands on the
                // circle's plane.
                circleDragger.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(eventData.position.x, eventData.position.y, circleDragger.transform.position.z - Camera.main.transform.position.z));
                
            }
        }

        
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!isLocked && isEnabled && Input.GetMouseButton(0))
        {
            if (eventData.pointerId > 0) {
                return;
            }

            lastPosition = eventData.position;
            QuantumMoves.Frame.qFrame.updatePotential(lastPosition.x + offset.x, lastPosition.y + offset.y, 2);
            // The dragger follows the frame's current point rather than the pointer itself.
            dragger.position = QuantumMoves.Frame.qFrame.getCurrentPoint(0);

            // Rechecked on every drag event, so the release hint shows exactly while the current
            // state would win.
            releaseHint.SetActive(LevelManager.currentLevel.CheckVictoryConditions(QuantumMoves.Frame.qFrame));
        }
        
    }

    public void OnPointerUp (PointerEventData eventData) {
        if (!isLocked && isEnabled) {
            if (eventData.pointerId > 0) {
                return;
            }
            // Locking before CompleteLevel keeps further pointer events from completing again.
            isLocked = true;
            QuantumMoves.MainLoop.CompleteLevel(LevelManager.currentLevel);
        }
			
	}

    private void IdleSwitch() {
        // Roughly half the ticks switch, and IdleAnimation then receives a value between 0.5 and
        // 1.
        float random = UnityEngine.Random.value;
        if (random > 0.5f)
        {
            circleDragger.SetTrigger("IdleSwitch");
            circleDragger.SetFloat("IdleAnimation", random);
        }
        
    }

    public void Reset ()
    {
        isEnabled = false;
        isLocked = false;
        circleDragger.SetTrigger("Idle");
        
        isEnabled = false;
		dragger.position = QuantumMoves.Frame.qFrame.getStartPoint (0);
        // QMFrame.Reset calls qFrame.reset() before this, so the offset is read from the reset
        // frame.
        circleDragger.transform.localPosition = startDraggerPosition + Vector3.up * GetPotentialOffsetY();
        releaseHint.SetActive(false);
        if (LevelManager.currentLevel != null) AnimateHelperArrows(LevelManager.currentLevel.GetLevelConfig().GetHint());
        
    }
}
