// Stand-in for the Unity engine (UnityEngine): the application, time, input, screen, device and
// log. The player (and tests) set Input, Screen and Time; the rest answers as a desktop player
// with no movie player or device features would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

		/// <summary>The folder beside the program where the game keeps its files.</summary>
		public static string persistentDataPath => AppContext.BaseDirectory;

		/// <summary>Loads the named scene at the end of this frame: every game object not kept by DontDestroyOnLoad goes.</summary>
		public static void LoadLevel(string name) { PlayerLoop.levelToLoad = name; }

		/// <summary>Sends OnApplicationQuit and stops the player.</summary>
		public static void Quit() { PlayerLoop.Quit(); }

		/// <summary>No browser here: the address is logged.</summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Time
	{
		public static int frameCount { get; set; }
		public static float deltaTime { get; set; }
		public static float time { get; set; }
		public static float timeSinceLevelLoad { get; set; }
		public static float realtimeSinceStartup { get; set; }
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	/// <summary>The engine's key codes, with the engine's numbers (the game casts numbers to them).</summary>
	public enum KeyCode
	{
		Escape = 27, E = 101, I = 105, K = 107, L = 108, O = 111, P = 112, Q = 113, R = 114, T = 116,
		U = 117, W = 119, Y = 121, Menu = 319
	}

	public static class Input
	{
		private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Touch[] touches { get; set; } = new Touch[0];
		public static Vector3 mousePosition { get; set; }

		/// <summary>Holds a key down or lets it go; a key that goes down counts for GetKeyDown until the frame ends.</summary>
		public static void SetKey(KeyCode key, bool down)
		{
			if (down && held.Add(key))
			{
				pressed.Add(key);
			}
			else if (!down)
			{
				held.Remove(key);
			}
		}

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

		internal static void EndFrame() { pressed.Clear(); }
	}

	public enum ScreenOrientation { LandscapeLeft = 3 }

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 800;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout { get; set; }
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; }
		public static bool autorotateToLandscapeRight { get; set; }
	}

	/// <summary>Screen.sleepTimeout's special value: the device's own setting.</summary>
	public static class SleepTimeout
	{
		public const int SystemSetting = -2;
	}

	/// <summary>The engine's numbers for these values (the game compares numbers with them).</summary>
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum RuntimePlatform { WindowsPlayer = 2, WindowsEditor = 7, Android = 11, LinuxPlayer = 13 }
	public enum SystemLanguage { English = 10, Unknown = 42 }

	public static class SystemInfo
	{
		/// <summary>The same for every run on this machine.</summary>
		public static string deviceUniqueIdentifier { get; } =
			Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public enum FullScreenMovieControlMode { Hidden = 2 }
	public enum FullScreenMovieScalingMode { None = 0 }

	public static class Handheld
	{
		/// <summary>There is no movie player here: the movie ends at once.</summary>
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) => true;
	}

	/// <summary>Saved strings, kept in a file beside the program by Save.</summary>
	public static class PlayerPrefs
	{
		private static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
		private static Dictionary<string, string> values;

		private static Dictionary<string, string> Values => values ??= File.Exists(file)
			? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
			: new Dictionary<string, string>();

		public static string GetString(string key) => Values.TryGetValue(key, out string value) ? value : string.Empty;
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void Save() { File.WriteAllText(file, JsonSerializer.Serialize(Values)); }
	}

	public enum EventType { Repaint = 7 }

	/// <summary>The event being handled: a Repaint inside OnGUI, null elsewhere.</summary>
	public sealed class Event
	{
		public static Event current { get; internal set; }
		public EventType type;
	}
}
