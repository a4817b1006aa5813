/*
 * Owns an active and a passive QFrame. Loading with direction 0 swaps the level in place.
 * Otherwise the passive frame takes the outgoing level, the active frame loads the new one beside
 * it, and both slide over 0.3 s. Afterwards the active frame snaps home and resets. The moving
 * flag rejects overlapping slides, and the dragger stays hidden meanwhile.
 */
using UnityEngine;
using DG.Tweening;

public class QMFrame : MonoBehaviour
{
	public QMDragger dragger;

    public QFrame qFrame;
    public QFrame qFramePassive;

    public Drawer drawer;

    public GameObject targetArea;

    private bool moving;

    private Vector3 qFramePos;

    private void Awake()
    {
        // The home position both frames return to.
        qFramePos = qFrame.transform.position;
    }

    public void Reset()
    {
        // Order matters: the frame resets before the dragger reads its start point, then it stops.
        qFrame.reset();
        dragger.Reset();
        qFrame.stop();
    }        

    private void SetLevel(string id)
    {
        qFrame.setLevel(id);
        qFrame.reset();
        dragger.Reset();
        qFrame.stop();
    }

    public bool MovementCheck()
    {
        return moving;
    }

    public bool LoadLevel(string id, int direction = 0)
    {   
        // An instant load skips the moving check.
        if (direction == 0)
        {
             SetLevel(id);
        }
        else
        {
            if (moving)
            {
                return false;
            }
            qFramePassive.setLevel(qFrame.levelString);
            SetLevel(id);

            FrameMovement(direction);
        }

        return true;
        
    }

    private void FrameMovement(int direction)
    {
        if (moving)
        {
            return;
        }
        moving = true;
        // Direction 1 with scale 2 gives move (-2.5,0,0). The active frame starts at home +2.5 and
        // both slide -2.5, so it ends at home and the passive frame ends 2.5 to the left.
        Vector3 move = direction * -Vector3.right * qFrame.transform.localScale.x * 1.25f;
        qFramePassive.transform.position = qFramePos;
        qFrame.transform.position = qFramePos - move;   

        MoveFrame(move);
       

        dragger.gameObject.SetActive(false);
    }

    private void MoveFrame(Vector3 direction)
    {
        qFramePassive.transform.DOKill();
        qFrame.transform.DOKill();
        qFramePassive.transform.DOMoveX(direction.x, 0.3f).SetEase(Ease.InOutCubic).SetRelative();
        qFrame.transform.DOMoveX(direction.x, 0.3f).SetEase(Ease.InOutCubic).SetRelative();
        // 0.4 s is longer than the 0.3 s tweens, so the snap comes after they finish.
        Invoke("MovingDone", 0.4f);
    }

    private void MovingDone()
    {
        qFrame.transform.position = qFramePos;
        moving = false;
        dragger.gameObject.SetActive(true);
        Reset();

    }

}
