// Stand-in for the engine's link to the player's machine (UnityEngine): input, screen and platform
// that a host sets for a frame, scene loads and addresses that it keeps for a host to read, the
// console, the saved settings and the web requests, which go over HTTP for real.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		// Axes, held buttons, touches and pads stay as the host sets them; the buttons pressed and
		// released, and any key pressed, last one frame.
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> buttons = new HashSet<string>();
		public static HashSet<string> buttonsDown = new HashSet<string>();
		public static HashSet<string> buttonsUp = new HashSet<string>();
		public static bool anyKeyDown;
		public static Touch[] touches = new Touch[0];
		public static string[] joystickNames = new string[0];

		public static int touchCount { get { return touches.Length; } }

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return buttonsUp.Contains(buttonName); }
		public static string[] GetJoystickNames() { return joystickNames; }

		internal static void EndFrame()
		{
			buttonsDown.Clear();
			buttonsUp.Clear();
			anyKeyDown = false;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string openedURL;
		public static string loadedLevelName;

		public static void OpenURL(string url) { openedURL = url; }

		// No scene is loaded here: the host reads the name and builds that scene.
		public static void LoadLevel(string name) { loadedLevelName = name; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> saved = new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return saved.TryGetValue(key, out value) ? value : defaultValue;
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}

	// Posts the form when it is made and is done when the answer, or the failure, has come.
	public class WWW
	{
		public string text;
		public string error;
		public bool isDone;

		public WWW(string url, WWWForm form)
		{
			try
			{
				using (HttpClient client = new HttpClient())
				{
					HttpResponseMessage response = client.PostAsync(url, new FormUrlEncodedContent(form.fields)).GetAwaiter().GetResult();
					text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			isDone = true;
		}
	}
}
