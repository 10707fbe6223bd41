// Stand-in for the Flurry analytics plug-in: keeps and logs events instead of sending them.
using System.Collections.Generic;
using System.Linq;

public static class FlurryAndroid
{
	public static List<KeyValuePair<string, Dictionary<string, string>>> events = new List<KeyValuePair<string, Dictionary<string, string>>>();

	public static void logEvent(string eventName, Dictionary<string, string> parameters, bool timed)
	{
		events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, parameters));
		var pairs = parameters.Select(p => p.Key + "=" + p.Value);
		UnityEngine.Debug.Log("Flurry event " + eventName + ": " + string.Join(", ", pairs));
	}
}
