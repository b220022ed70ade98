// Stand-in for the Unity engine (UnityEngine): the frame loop that the engine's player runs. Each
// frame it moves Time on, sends Start and Update to the enabled scripts of active game objects,
// resumes coroutines, renders the cameras (OnPreRender, OnPostRender; drawing draws nothing),
// sends OnGUI, and ends the frame: key presses are cleared and a level that Application.LoadLevel
// asked for is loaded. As in the engine, an exception thrown inside a message is logged with
// Debug.LogError and the frame goes on.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal static string levelToLoad;

		/// <summary>Seconds that one frame moves Time on.</summary>
		public static float FrameTime = 1f / 30f;

		/// <summary>Builds the objects of the named scene; called by Application.LoadLevel at the end of the frame.</summary>
		public static Action<string> LoadScene;

		/// <summary>Set by Application.Quit: the player stops its frames.</summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>Runs frames until Application.Quit, or for the given number of frames when it is above zero.</summary>
		public static void Run(int frames)
		{
			for (int i = 0; (frames <= 0 || i < frames) && !QuitRequested; i++)
			{
				Step();
			}
		}

		/// <summary>Runs one frame.</summary>
		public static void Step()
		{
			Time.frameCount++;
			Time.deltaTime = FrameTime;
			Time.time += FrameTime;
			Time.timeSinceLevelLoad += FrameTime;
			Time.realtimeSinceStartup += FrameTime;

			foreach (MonoBehaviour script in Scripts())
			{
				if (!script.started)
				{
					script.started = true;
					if (Send(script, "Start") is System.Collections.IEnumerator routine)
					{
						script.StartCoroutine(routine);
					}
				}
			}
			foreach (MonoBehaviour script in Scripts())
			{
				Send(script, "Update");
			}
			ResumeCoroutines(false);
			foreach (Camera cam in Camera.Enabled())
			{
				SendToObject(cam.gameObject, "OnPreRender");
				cam.Render();
				SendToObject(cam.gameObject, "OnPostRender");
			}
			Event.current = new Event { type = EventType.Repaint };
			foreach (MonoBehaviour script in Scripts())
			{
				Send(script, "OnGUI");
			}
			Event.current = null;
			ResumeCoroutines(true);
			Input.EndFrame();

			if (levelToLoad != null)
			{
				string level = levelToLoad;
				levelToLoad = null;
				foreach (GameObject go in GameObject.live.ToArray())
				{
					if (!go.keepOnLoad)
					{
						Object.Destroy(go);
					}
				}
				Application.loadedLevelName = level;
				Time.timeSinceLevelLoad = 0f;
				LoadScene?.Invoke(level);
			}
		}

		/// <summary>Sends OnApplicationPause to every script, as the engine does when the app goes to the background and back.</summary>
		public static void Pause(bool paused) => SendToAll("OnApplicationPause", paused);

		/// <summary>Sends OnApplicationFocus to every script.</summary>
		public static void Focus(bool focused) => SendToAll("OnApplicationFocus", focused);

		private static void SendToAll(string message, params object[] args)
		{
			foreach (MonoBehaviour script in Scripts())
			{
				Send(script, message, args);
			}
		}

		internal static void Quit()
		{
			SendToAll("OnApplicationQuit");
			QuitRequested = true;
		}

		private static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.live.ToArray())
			{
				if (go.active)
				{
					foreach (Component c in go.components)
					{
						if (c is MonoBehaviour script && script.enabled)
						{
							scripts.Add(script);
						}
					}
				}
			}
			return scripts;
		}

		private static void SendToObject(GameObject go, string message)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour script && script.enabled)
				{
					Send(script, message);
				}
			}
		}

		/// <summary>Calls the script's own method of that name, of any access, if it has one; logs what it throws.</summary>
		internal static object Send(MonoBehaviour script, string message, params object[] args)
		{
			if (script.destroyed)
			{
				return null;
			}
			Type type = script.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
			{
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = Array.Find(t.GetMethods(flags), m => m.Name == message && m.GetParameters().Length == args.Length);
				}
				messages[(type, message)] = method;
			}
			if (method == null)
			{
				return null;
			}
			try
			{
				return method.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		private static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner.destroyed || !c.owner.gameObject.active)
				{
					c.done = true;
				}
				else if (!c.Waiting(endOfFrame))
				{
					c.MoveNext();
				}
			}
			coroutines.RemoveAll(c => c.done);
		}
	}
}
