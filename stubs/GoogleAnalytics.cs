// Stand-in for the Google Analytics plugin: events are only logged.
using UnityEngine;

public class GoogleAnalytics {
	public static GoogleAnalytics Instance = new GoogleAnalytics();

	public void LogScreen(string title) {
		Debug.Log("analytics screen " + title);
	}

	public void LogEvent(string category, string action, string label, long value) {
		Debug.Log("analytics event " + category + " " + action + " " + label + " " + value);
	}
}
