/*
 * After the login dialog closes once, asks a Parse cloud function whether to show the panel. The
 * async result is stored in an int flag, and Update applies it and then removes this component.
 */
using Parse;
using UnityEngine;

public class Temporary_ReleaseCheck : MonoBehaviour {

    public GameObject bringHomeWaterPanel;

    private int shouldActivate = 0; //1 - activate, -1 - dont 

    void Awake()
    {
        LoginManager.OnClose += CheckRelease;
    }

    void CheckRelease(bool close)
    {
        // Unsubscribing first makes the check run only once.
        LoginManager.OnClose -= CheckRelease;
        // The continuation only writes the flag; the Unity object calls happen in Update.
        var task = ParseCloud.CallFunctionAsync<bool>("checkrelease", null).ContinueWith(task1 =>
        {
            if (task1.Result)
            {
                shouldActivate = 1;
            }
            else
            {
                shouldActivate = -1;
            }
        });

    }

    void Update()
    {
        if (shouldActivate != 0)
        {
            bool holder = shouldActivate > 0 ? true : false;

            bringHomeWaterPanel.SetActive(holder);
            Destroy(this);
        }
    }
}
