/*
 * Writes random readings from the physics frame, one line at a time, into console text fields
 * while the player drags. Update starts a line whenever nextLine is set. The write coroutine
 * clears nextLine first and sets it again when done, so only one line is written at a time, and
 * meanwhile Update animates dots on the status text. Ending a drag clears every field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DataConsole : MonoBehaviour {
    private const string AWAITING = "Awaiting your data";
    private string currentDataStatus;

    private string idleChar{
        get {
            if (animationIndex > idleAnimation.Length - 1)
            {
                animationIndex = 0;
            }
            return idleAnimation[animationIndex];
        }
    }
    public GameObject dataConsoleText;
    public Text[] textfieldsParentContainer;
    private int consoleLines = 1;

    private int animationIndex;
    private bool dragging;
    private bool targetAreaReched;
    private bool idle = true;
    private string idleTextL = "\\";
    private string idleTextR = "/";
    private string idleTextM = "-";

    private string[] idleAnimation = { "\\", "-", "/", "|" };

    private bool nextLine = true;
    public Text dataStatus;

    public int writeSpeed = 3;
    public int maxLines = 3;

    void Update() {

        if (nextLine){
            GenerateDataConsole();
        } else {
            if (dataStatus.text.Length < 30){
                dataStatus.text += ".";
            } else {
                dataStatus.text = AWAITING;
            }
        }
    }


    public void RunConsole(bool run) {
        nextLine = run;
    }

    public void StartDragging() {
        dragging = true;
        RunConsole(true);
    }

    public void ReadingData() {
        // Stopping the coroutine leaves nextLine false, so Update keeps animating dots instead of
        // writing.
        StopAllCoroutines();
        dataStatus.text = "TRANSMITTING";
    }

    public void StoppedDragging() {
        dataStatus.text = AWAITING;
        for(int i = 0; i < textfieldsParentContainer.Length; i++){
            textfieldsParentContainer[i].text = string.Empty;
        }
        dragging = false;
    }

    void GenerateDataConsole() {
        // The int overload excludes the upper bound, so this yields 0, 1 or 2, and the field array
        // needs at least three entries.
        var randomNumber = Random.Range(0, 3);

        string dataString = string.Empty;

        switch (randomNumber) {
            case 0:
                var amp = QuantumMoves.Frame.qFrame.getCurrentPointPhysics().amp.ToString("0");
                var x = QuantumMoves.Frame.qFrame.getCurrentPointPhysics().x.ToString("0");
                dataString = "amp:"+amp+", x:"+x;
                break;
            case 1:
                var dTime = (QuantumMoves.Frame.qFrame.getCurrentPointPhysics().dTime * 1000000000).ToString("0");
                 dataString = "dTime:0.0000" + ReduceString(dTime);
                break;
            case 2:
                var fidelity = (QuantumMoves.Frame.qFrame.fidelity()*10000000).ToString("0");
                dataString = "fidelity:0." + ReduceString(fidelity); 
                break;
            case 3:
                dataString = "targetArea reached";
                break;
        }

        UpdateDataConsole(dataString, textfieldsParentContainer[randomNumber]);
    }

    void UpdateDataConsole(string dataString, Text consoleText) {
        // Pausing first keeps Update from starting a second line on the next frame while this one
        // is still being written.
        RunConsole(false);
        StartCoroutine(WriteConsole(dataString, consoleText));
    }

    /// <summary>
    /// Scans from the second character for the first character whose numeric value is below 3 and
    /// keeps up to two characters after it: "9871234" stops at '1' (index 3) and becomes "987123".
    /// </summary>
    string ReduceString(string target) {
        for (int i = 1; i < target.Length; i++) {
            var number = char.GetNumericValue(target[i]);
            if (number < 3) {
                target = target.Substring(0, Mathf.Min(i+3, target.Length));
                break;
            }
        }
        return target;
    }

    IEnumerator WriteConsole(string dataString, Text consoleText) {
        int stringLength = dataString.Length;
        string prevText = consoleText.text;
        dataStatus.text = "Collecting data";
        while (stringLength > 0) {
            // Substring from the remaining length shows a growing tail: a 10-character line with
            // writeSpeed 3 shows 0, 3, 6 and 9 trailing characters on successive frames.
            consoleText.text = prevText + dataString.Substring(stringLength);
            stringLength-=writeSpeed;
            if (dataStatus.text.Length < 30){
                dataStatus.text += ".";
            }
            yield return new WaitForEndOfFrame();
        }
        prevText = prevText+dataString+"\n";

        // The trailing newline leaves an empty last part, so with maxLines 3 the fourth line
        // triggers removal of the oldest; IndexOf from 1 skips a newline left at the start by an
        // earlier trim.
        if (prevText.Split(new string[] { "\n" },System.StringSplitOptions.None).Length > maxLines){
            prevText = prevText.Substring(prevText.IndexOf("\n",1));
        }
            dataStatus.text = "Data collected";
        yield return new WaitForSeconds(0.1f);
        consoleText.text = prevText;
        if (dragging){
            RunConsole(true);
        } else {
            StoppedDragging();
        }
    }
}
