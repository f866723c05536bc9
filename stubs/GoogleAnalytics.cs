// Stand-in for the analytics plug-in: Instance is set when its component wakes; LogEvent prints the event.
using System;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics Instance;

	private void Awake()
	{
		Instance = this;
	}

	public void LogEvent(string _category, string _action, string _label, long _value)
	{
		Console.WriteLine("analytics: " + _category + " / " + _action + " / " + _label + " / " + _value);
	}
}
