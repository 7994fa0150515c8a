/*
 * Forwards a named custom event to Unity Analytics, either alone or with a dictionary of event
 * parameters.
 */
using System.Collections.Generic;
using UnityEngine.Analytics;

namespace ObdeVik.AnalyticsTracking
{
    public class AnalyticsTracking
    {
        public static void TrackEvent(string EventName)
        {
            Analytics.CustomEvent(EventName);
        }

        public static void TrackEvent(string EventName, IDictionary<string, object> Parameters)
        {
            Analytics.CustomEvent(EventName, Parameters);
        }
    }
}
