/*
 * Each frame, cuts the name to textLength characters plus "..." once it exceeds textLength + 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class NameTruncater : MonoBehaviour {
    public int textLength;
    public Text namefield;

	void Start () {
		
	}
	
	void Update () {
        if (namefield.text.Length > textLength+3) {
            namefield.text = namefield.text.Substring(0, textLength) + "...";
        }
	}
}
