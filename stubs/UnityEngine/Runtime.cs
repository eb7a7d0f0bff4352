// Stand-in for the Unity engine (UnityEngine): the player's settings, levels, time, input, saved
// values and web requests.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Game time, which runs at timeScale times the real time.
		/// </summary>
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
		public static bool fullScreen;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static int loadedLevel = -1;
		public static string loadedLevelName;

		/// <summary>
		/// The level loads at the end of this frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			PlayerLoop.pendingLevel = index;
		}

		public static void LoadLevel(string name)
		{
			LoadLevel(Host.Levels.FindIndex(l => l.Name == name));
		}

		/// <summary>
		/// The level loads at the end of the first frame in which allowSceneActivation is true.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(int index)
		{
			PlayerLoop.pendingAsync = new AsyncOperation { level = index };
			return PlayerLoop.pendingAsync;
		}
	}

	public class AsyncOperation
	{
		internal int level;

		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// A real HTTP GET; error is null after a 2xx answer, else says what failed.
	/// </summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<string> request;

		public WWW(string url)
		{
			request = Get(url);
		}

		static async Task<string> Get(string url)
		{
			try
			{
				using (HttpResponseMessage response = await client.GetAsync(url))
					return response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				return e.Message;
			}
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string error { get { return isDone ? request.Result : null; } }
	}

	public enum KeyCode
	{
		Return = 13,
		Escape = 27,
		Menu = 319
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return PlayerLoop.keysDown.Contains(key);
		}
	}

	/// <summary>
	/// The saved values, kept in memory for this run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return values.TryGetValue(key, out value) ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object value;
			return values.TryGetValue(key, out value) ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}
	}
}
