// Stand-in for the Unity engine's runtime services (Time, Input, Screen, Application, PlayerPrefs,
// Debug, Handheld, WWW and the coroutine yields): only the members that the game's scripts call.
// The console player's screen is 1280 x 720; prefs live in a plain file in the working directory.
// Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
	}

	public enum KeyCode
	{
		None, Return, Escape, Space, Mouse0
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool anyKey { get { return down.Count > 0; } }

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public enum RuntimePlatform
	{
		WindowsEditor, Android
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		internal static bool quitting;

		// Takes effect at the start of the next frame.
		public static void LoadLevel(int index)
		{
			Player.pendingLevel = index;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("url: " + url);
		}

		public static void Quit()
		{
			quitting = true;
		}
	}

	public static class PlayerPrefs
	{
		record Stored(Dictionary<string, int> ints, Dictionary<string, float> floats, Dictionary<string, string> strings);

		static string path;
		static Stored prefs;

		// Reads the prefs file at the start; a missing file gives empty prefs.
		internal static void Load(string file)
		{
			path = file;
			prefs = File.Exists(file) ? JsonSerializer.Deserialize<Stored>(File.ReadAllText(file)) : new Stored(new(), new(), new());
		}

		public static void Save()
		{
			File.WriteAllText(path, JsonSerializer.Serialize(prefs));
		}

		public static bool HasKey(string key)
		{
			return prefs.ints.ContainsKey(key) || prefs.floats.ContainsKey(key) || prefs.strings.ContainsKey(key);
		}

		// A key holds one type at a time, as in Unity; reading it as another gives the default.
		static void Clear(string key)
		{
			prefs.ints.Remove(key);
			prefs.floats.Remove(key);
			prefs.strings.Remove(key);
		}

		public static void SetInt(string key, int value)
		{
			Clear(key);
			prefs.ints[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			Clear(key);
			prefs.floats[key] = value;
		}

		public static void SetString(string key, string value)
		{
			Clear(key);
			prefs.strings[key] = value;
		}

		public static int GetInt(string key)
		{
			return prefs.ints.GetValueOrDefault(key);
		}

		public static float GetFloat(string key)
		{
			return prefs.floats.GetValueOrDefault(key);
		}

		public static string GetString(string key)
		{
			return prefs.strings.GetValueOrDefault(key, string.Empty);
		}
	}

	// The player log is standard error.
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public enum AndroidActivityIndicatorStyle
	{
		Large, InversedLarge
	}

	public static class Handheld
	{
		static AndroidActivityIndicatorStyle indicatorStyle;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
			indicatorStyle = style;
		}

		public static void StartActivityIndicator()
		{
			Console.WriteLine("activity indicator: " + indicatorStyle);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}

	// Makes the request when created (the standard http_proxy variable is honoured) and is done
	// then, so a coroutine that yields it resumes on the next frame.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public string text;
		public string error;

		public WWW(string url) : this(url, null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage response = form == null ? client.GetAsync(url).Result : client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
				text = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (AggregateException e)
			{
				error = e.InnerException.Message;
			}
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}

namespace UnityEngine.UI
{
	// Only the namespace is used: the scripts import it and call nothing in it.
	class Namespace
	{
	}
}
