// Stands in for the Flurry analytics plug-in (namespace Analytics): Flurry and its MonoSingleton<T>.
// No service is contacted: every call is recorded in Flurry.LoggedEvents and written with Debug.Log.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Analytics
{
	public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
	{
		private static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null) instance = new GameObject(typeof(T).Name).AddComponent<T>();
				return instance;
			}
		}
	}

	public class Flurry : MonoSingleton<Flurry>
	{
		public static readonly List<string> LoggedEvents = new List<string>();

		private static void Record(string line)
		{
			LoggedEvents.Add(line);
			Debug.Log("Flurry: " + line);
		}

		public void StartSession(string androidKey, string key) { Record("StartSession"); }
		public void LogEvent(string name) { Record(name); }
		public void LogEvent(string name, Dictionary<string, string> parameters)
		{
			Record(name + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
		}
		public void LogAppVersion(string version) { Record("AppVersion " + version); }
		public void LogUserID(string userId) { Record("UserID " + userId); }
	}
}
