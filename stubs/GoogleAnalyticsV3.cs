// Stand-in for the Google Analytics v3 plug-in: keeps the session state and the logged events in memory.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	readonly List<(string category, string action, string label, long value)> _events = new List<(string, string, string, long)>();

	public bool SessionRunning { get; private set; }
	public bool Disposed { get; private set; }
	public IReadOnlyList<(string category, string action, string label, long value)> Events { get { return _events; } }

	public void StartSession()
	{
		SessionRunning = true;
		Debug.Log("[Analytics] session started");
	}

	public void LogEvent(string category, string action, string label, long value)
	{
		// Events only go into this list here; the real plug-in sends them to Google Analytics.
		_events.Add((category, action, label, value));
		Debug.Log("[Analytics] event " + category + " / " + action + " / " + label + " / " + value);
	}

	public void StopSession()
	{
		SessionRunning = false;
		Debug.Log("[Analytics] session stopped");
	}

	public void Dispose()
	{
		Disposed = true;
		Debug.Log("[Analytics] tracker disposed");
	}
}
