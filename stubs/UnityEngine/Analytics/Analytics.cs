// Stand-in for Unity Analytics: each call is kept as one line in Analytics.Events and printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Analytics
{
    public enum Gender
    {
        Male,
        Female,
        Unknown
    }

    public static class Analytics
    {
        public static readonly List<string> Events = new List<string>();

        /// <summary>Kept as "CustomEvent name key=value key=value ...".</summary>
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            // This stub only records and prints the event; Unity's CustomEvent sends it to the
            // analytics service and returns an AnalyticsResult.
            string data = eventData == null ? "" : string.Concat(eventData.Select(d =>
                " " + d.Key + "=" + Convert.ToString(d.Value, CultureInfo.InvariantCulture)));
            Add("CustomEvent " + customEventName + data);
        }

        public static void SetUserGender(Gender gender)
        {
            Add("SetUserGender " + gender);
        }

        public static void SetUserBirthYear(int birthYear)
        {
            Add("SetUserBirthYear " + birthYear);
        }

        private static void Add(string line)
        {
            Events.Add(line);
            Console.WriteLine("[analytics] " + line);
        }
    }
}
