// Stand-ins for the analytics libraries: GAManager (the Google Analytics wrapper) and
// Percent.Event's PercentTracker. Each event is printed with Debug.Log and sent nowhere.
using UnityEngine;

public class GAManager
{
    public static readonly GAManager Instance = new GAManager();

    public readonly Analytics analytics = new Analytics();

    public class Analytics
    {
        public void LogEvent(string category, string action, string label, long value, object extra = null)
        {
            Debug.Log("Analytics: " + category + " / " + action + " / " + label + " / " + value);
        }
    }
}

namespace Percent.Event
{
    public class PercentTracker : MonoBehaviour
    {
        public void triggerSeeAdsInterstitial()
        {
            Debug.Log("PercentTracker: see ads interstitial");
        }
    }
}
