/*
 * Empty component: its Start and Update methods do nothing.
 */
using UnityEngine;

public class GUINavigation : MonoBehaviour {
	void Start () {
		
	}
	
	void Update () {
		
	}
}
