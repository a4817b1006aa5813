/*
 * Clicks the target button on Submit unless Space is held. An open alert screen blocks every other
 * object's submit.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnSubmitSAHBehaviour : MonoBehaviour
{	// Update is called once per frame
	public Button target;
	private void Update ()
	{
		if (gameObject.activeInHierarchy && !Input.GetKey (KeyCode.Space) && Input.GetButtonDown ("Submit")) {
			if (LoginManager.instance.guiElements.alertScreen.activeSelf && LoginManager.instance.guiElements.alertScreen != gameObject) {
				return;
			}
			target.onClick.Invoke ();
		}
	}
}
