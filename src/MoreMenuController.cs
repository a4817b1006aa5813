/*
 * ActivatePanel shows the more-menu panel matching the target, hides the rest, and disables the
 * shown panel's button; no match hides all.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreMenuController : MonoBehaviour {
    [System.Serializable]
    public class MorePanel {
        public Button button;
        public GameObject panel;
        public void SetActive(bool activate) {
            button.interactable = !activate;
            panel.SetActive(activate);
        }
    }

    public MorePanel[] panels;

    public void ActivatePanel(GameObject target) {
        for (int i = 0; i < panels.Length; i++) {
            panels[i].SetActive(panels[i].panel == target);
        }
    }
}
