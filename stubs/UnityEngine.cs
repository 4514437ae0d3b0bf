// Stand-in for the Unity engine (its Unity 4 API), which no registry serves: only the members
// that the game's scripts call, each doing what the engine does, and Engine, the host's part
// (run a frame, deliver a tap, clear the scene). Nothing is drawn: what would be seen is printed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public bool activeSelf { get { return active; } }

		public void SetActive(bool value)
		{
			active = value;
		}

		/// <summary>
		/// Unity runs Awake and OnEnable at once when a script is added; this stub runs neither,
		/// and Start only comes with the next Engine.Frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return Engine.Objects.Find(o => o.active && o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.Objects.Find(o => o.active && o.tag == tag);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new KeyValuePair<double, Action>(Engine.clock + time, () => Call(methodName)));
		}

		/// <summary>
		/// A name with no matching method does nothing here, whereas Unity logs an error when
		/// Invoke cannot find the method.
		/// </summary>
		internal void Call(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		/// <summary>The way it faces, turned by LookAt.</summary>
		public Vector3 forward = new Vector3(0f, 0f, 1f);

		public void LookAt(Vector3 worldPosition)
		{
			float distance = Vector3.Distance(position, worldPosition);
			if (distance > 0f)
				forward = new Vector3((worldPosition.x - position.x) / distance, (worldPosition.y - position.y) / distance, (worldPosition.z - position.z) / distance);
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		/// <summary>Screen pixels, origin bottom left.</summary>
		public Rect GetScreenRect()
		{
			Vector3 position = transform.position;
			return new Rect(position.x * Screen.width + pixelInset.x, position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class Animation : Behaviour
	{
		string playing;

		/// <summary>
		/// fadeLength is ignored and the clip switches at once; IsPlaying then stays true for that
		/// name until the next CrossFade, while in Unity it turns false once a non-looping clip
		/// ends.
		/// </summary>
		public void CrossFade(string animation, float fadeLength)
		{
			playing = animation;
			Console.WriteLine("CrossFade " + animation);
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		/// <summary>
		/// A negative maxDistanceDelta leaves current where it is, because Lerp clamps t to 0;
		/// Unity's MoveTowards moves away from target instead.
		/// </summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			if (distance <= maxDistanceDelta || distance == 0f)
				return target;
			return Lerp(current, target, maxDistanceDelta / distance);
		}

		public static bool operator ==(Vector3 a, Vector3 b)
		{
			return Distance(a, b) < 1e-5f;
		}

		public static bool operator !=(Vector3 a, Vector3 b)
		{
			return !(a == b);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Input
	{
		internal static bool tapped;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && tapped;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>
		/// Only prints: the scene is not replaced and loadedLevel keeps its value, unlike Unity,
		/// which loads the level.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Console.WriteLine("LoadLevel " + name);
		}

		public static void LoadLevel(int index)
		{
			Console.WriteLine("LoadLevel " + index);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// The host's part: runs frames, delivers taps and clears the scene for a new one.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		/// <summary>Scaled game time, in which the invokes fall due.</summary>
		internal static double clock;
		internal static List<KeyValuePair<double, Action>> invokes = new List<KeyValuePair<double, Action>>();

		/// <summary>
		/// Runs one frame: Start once for each new script, then Update, then the invokes that are due.
		/// The tap, if any, ends with the frame.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
			{
				script.started = true;
				script.Call("Start");
			}
			foreach (MonoBehaviour script in Scripts())
				script.Call("Update");
			foreach (KeyValuePair<double, Action> due in invokes.Where(i => i.Key <= clock).ToList())
			{
				invokes.Remove(due);
				due.Value();
			}
			Input.tapped = false;
		}

		/// <summary>A tap at a pixel for the next frame; a point outside the screen is no tap.</summary>
		public static void Tap(float x, float y)
		{
			Input.tapped = x >= 0f && x < Screen.width && y >= 0f && y < Screen.height;
			Input.mousePosition = new Vector3(x, y, 0f);
		}

		public static void Clear()
		{
			Objects.Clear();
			invokes.Clear();
			Input.tapped = false;
		}

		static List<MonoBehaviour> Scripts()
		{
			return Objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
		}
	}
}
