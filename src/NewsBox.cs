/*
 * Holds title and text fields for news; its methods have no body.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewsBox : MonoBehaviour {
    public Text newsTitle;
    public Text newsFullText;

    void Start () {
		
	}
	
	void Update () {
		
	}

    void CheckForNews() {
        
    }
}
