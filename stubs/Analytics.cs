// Stand-in for the analytics services (the event and screen logs that ThirdParties sends): it keeps
// and prints each event.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Analytics
	{
		public static readonly List<string> events = new List<string> ();

		public static void LogEvent (string service, string name)
		{
			events.Add (service + ": " + name);
			Engine.Log ("analytics: " + service + ": " + name);
		}
	}
}
