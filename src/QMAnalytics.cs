/*
 * Static helpers that send Unity Analytics custom events for frame deliveries and button clicks,
 * and set the user's gender and birth year.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics;



public class QMAnalytics {

	public static void CompleteDelivery(double fidelity, float time, string levelName, int number )
    {
        string eventname = "FrameDelivery";
        // The dictionary keys become the event's parameter names.
        IDictionary<string, object> eventData = new Dictionary<string, object>
        {
            { "levelName", levelName },
            { "fidelity", fidelity },
            { "time", time },
            { "levelNumber", number},
        };

        Analytics.CustomEvent(eventname, eventData);

    }

    public static void ButtonClicked(string name)
    {
        string eventname = "ButtonClicked";
        IDictionary<string, object> eventData = new Dictionary<string, object>
        {
            { "buttonName", name },
        };

        Analytics.CustomEvent(eventname, eventData);

    }
    public static void SetUserData(int birthyear, string gender)
    {
        Gender userGender = Gender.Unknown;
        // Only exact lowercase "male" or "female" match; "Male" or any other string leaves
        // Gender.Unknown.
        switch (gender)
        {
            case "male":
                userGender = Gender.Male;
                break;

            case "female":
                userGender = Gender.Female;
                break;

            default:
                break;
        }
        // Both values are sent on every call, and the birth year is passed as given.
        Analytics.SetUserGender(userGender);
        Analytics.SetUserBirthYear(birthyear);
    }
}
