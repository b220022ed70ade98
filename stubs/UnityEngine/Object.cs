// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and scripts.
// GameObject keeps the registry of live objects; PlayerLoop (PlayerLoop.cs) sends the scripts
// their messages and runs their coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		private string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>As in the engine, a destroyed object tests false.</summary>
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		/// <summary>A game object is copied with copies of its components; anything else is copied field by field.</summary>
		public static Object Instantiate(Object original)
		{
			if (original is not GameObject source)
			{
				return (Object)original.MemberwiseClone();
			}
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
			foreach (Component c in source.components)
			{
				Component cc = (Component)c.MemberwiseClone();
				cc.gameObject = copy;
				if (cc is MonoBehaviour script)
				{
					script.started = false;
				}
				if (cc is Transform t)
				{
					copy.components[0] = t;
				}
				else
				{
					copy.Attach(cc);
				}
			}
			return copy;
		}

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
			{
				go.destroyed = true;
				GameObject.live.Remove(go);
				foreach (Component c in go.components)
				{
					c.destroyed = true;
				}
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else if (obj is not null)
			{
				obj.destroyed = true;
			}
		}

		/// <summary>Keeps the object's game object alive through Application.LoadLevel.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
			{
				go.keepOnLoad = true;
			}
		}

		public override string ToString() => name;

		/// <summary>The first live, active game object's component of that type, or null.</summary>
		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in GameObject.live)
			{
				if (go.active && go.components.Find(c => c is T) is T found)
				{
					return found;
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		/// <summary>Every game object made and not yet destroyed, oldest first.</summary>
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;

		public string tag = "Untagged";
		public bool active = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			live.Add(this);
			Transform t = new Transform();
			t.gameObject = this;
			components.Add(t);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public Animation animation => GetComponent<Animation>();

		/// <summary>The first active game object of that name, or null.</summary>
		public static GameObject Find(string name) => live.Find(g => g.active && g.name == name);

		public static GameObject[] FindGameObjectsWithTag(string tag) => live.FindAll(g => g.active && g.tag == tag).ToArray();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>
		/// Makes the component, attaches it and sends it Awake, as the engine does. The engine makes
		/// the object before its script's constructor runs: a constructor that throws is logged and
		/// the component stays, with the fields it had set.
		/// </summary>
		public Component AddComponent(Type componentType)
		{
			Component c = (Component)RuntimeHelpers.GetUninitializedObject(componentType);
			c.gameObject = this;
			try
			{
				componentType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes).Invoke(c, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			Attach(c);
			return c;
		}

		internal void Attach(Component c)
		{
			components.Add(c);
			if (c is MonoBehaviour script)
			{
				PlayerLoop.Send(script, "Awake");
			}
		}

		public T GetComponent<T>() => (T)(object)components.Find(c => c is T);
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
		public T[] GetComponents<T>() => components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();
		/// <summary>Game objects here have no children, so this looks at the object itself.</summary>
		public T GetComponentInChildren<T>() => GetComponent<T>();

		public void SetActiveRecursively(bool state) { active = state; }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Camera camera => GetComponent<Camera>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	}

	/// <summary>Position, rotation and scale. Transforms have no parents here, so local and world values are the same.</summary>
	public sealed class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		public Vector3 TransformPoint(Vector3 point) => position + rotation * new Vector3(point.x * localScale.x, point.y * localScale.y, point.z * localScale.z);
		public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
	}

	public class Behaviour : Component
	{
		private bool disabled;

		/// <summary>True unless set false; a script whose constructor threw before setting anything is enabled too.</summary>
		public bool enabled { get { return !disabled; } set { disabled = !value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine up to its first yield; PlayerLoop resumes it from there.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			c.MoveNext();
			if (!c.done)
			{
				PlayerLoop.coroutines.Add(c);
			}
			return c;
		}
	}

	public class YieldInstruction { }

	/// <summary>Resumes its coroutine once Time.time has gone on by the given seconds.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Resumes its coroutine at the end of the frame, after the cameras have rendered.</summary>
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	/// <summary>A running routine: a yielded routine or coroutine is waited for before the outer one goes on.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		private readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
		internal object waitingFor;
		internal float resumeAt;
		internal int yieldedFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			routines.Push(routine);
		}

		/// <summary>Whether what the routine last yielded still holds it back.</summary>
		internal bool Waiting(bool endOfFrame)
		{
			switch (waitingFor)
			{
				case WaitForSeconds _: return Time.time < resumeAt;
				case WaitForEndOfFrame _: return !endOfFrame;
				case Coroutine inner: return !inner.done;
				case WWW request: return !request.isDone;
				default: return endOfFrame || Time.frameCount == yieldedFrame;
			}
		}

		/// <summary>Steps the innermost routine; an exception is logged and ends the coroutine.</summary>
		internal void MoveNext()
		{
			try
			{
				while (routines.Count > 0)
				{
					IEnumerator top = routines.Peek();
					if (!top.MoveNext())
					{
						routines.Pop();
						continue;
					}
					waitingFor = top.Current;
					yieldedFrame = Time.frameCount;
					if (waitingFor is IEnumerator nested)
					{
						routines.Push(nested);
						continue;
					}
					if (waitingFor is WaitForSeconds wait)
					{
						resumeAt = Time.time + wait.seconds;
					}
					return;
				}
			}
			catch (Exception e)
			{
				Debug.LogError(e);
			}
			done = true;
		}
	}
}
