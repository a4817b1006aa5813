/*
 * On Awake, localizes every child Text whose content is a known key.
 */
using UnityEngine;
using UnityEngine.UI;
using Google2u;

public class InitializeGUIText : MonoBehaviour {

    private void Awake() {
        Localization.UpdateGUI(transform);
    }
}
