// Stand-in for the Google Analytics plugin's GoogleAnalyticsV3 component: records and prints each hit.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public List<string> hits = new List<string>();

    void Hit(string hit) { hits.Add(hit); Debug.Log("Analytics: " + hit); }

    public void StartSession() { Hit("session start"); }
    public void LogScreen(string title) { Hit("screen " + title); }
    public void LogEvent(string category, string action, string label, long value) { Hit("event " + category + " / " + action + " / " + label + " / " + value); }

    public void LogItem(string transID, string name, string sku, string category, double price, long quantity)
    {
        Hit("item " + transID + " / " + name + " / " + sku + " / " + category + " / " + price + " / " + quantity);
    }
}
