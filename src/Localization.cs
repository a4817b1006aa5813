/*
 * Static lookups of localized strings from several spreadsheet-backed tables, keyed by row name
 * and read for the current language code.
 */
using UnityEngine;
using UnityEngine.UI;

using Google2u;
using System.Linq;

public class Localization {
    public static string language = "en";

    public static void UpdateGUI(Transform transform) {
        // Inactive children are included, and a Text is translated only when its current content
        // matches a row name, so its text serves as the key.
        var guiTexts = transform.GetComponentsInChildren<Text>(true);
        var list = Google2u.G2UTextFields.Instance.rowNames.ToList();
        for (int i = 0; i < guiTexts.Length; i++) {
            if (list.Contains(guiTexts[i].text)) {
                UpdateText(guiTexts[i], guiTexts[i].text);
            }
        }
    }

    public static string GetText(string stringData) {
        return G2UTextFields.Instance.GetRow(stringData).GetStringData(language);
    }

    public static void UpdateText(Text text, string stringData) {
        var gotString = GetText(stringData);
        // A null lookup leaves the existing text in place.
        if (gotString != null) {
            text.text = gotString;
        }
    }

    public static void UpdateCreditsText(Text text, string stringData) {
        var gotString = G2UCredits.Instance.GetRow(stringData).GetStringData(language);
        if (gotString != null) {
            text.text = gotString;
        }
    }

    public static string GetTutorialString(string id) {
        return G2UTutorial.Instance.GetRow(id).GetStringData(language);
    }

    public static string GetLevelHelpString(string id) {
        return G2ULevelHelp.Instance.GetRow(id).GetStringData(language);
    }

    public static string GetFunFact(){
        // The int overload excludes the upper bound, so any row can be chosen.
        var r = Random.Range(0,G2UFunFacts.Instance.Rows.Count);
        return G2UFunFacts.Instance.Rows[r].GetStringData(language);
    }
}
