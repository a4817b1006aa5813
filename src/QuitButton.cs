/*
 * Hides its own object on start; Quit exits the application.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour {

    // Use this for initialization
    void Start () {
        gameObject.SetActive(false);
    }
	
	public void Quit()
    {
        Application.Quit();
    }
}
