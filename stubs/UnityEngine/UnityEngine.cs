// A plain stand-in for the Unity engine: only the members that the project's code calls, then the
// host's part (message loop, taps, text screen). AndroidJavaObject stands in for the ad service.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		
		public Vector3(float x, float y, float z)
		{
			this.x = x; this.y = y; this.z = z;
		}
		
		public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : zero; } }
		
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Max(0, Mathf.Min(t, 1)); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
	}
	
	public struct Rect
	{
		public float x, y, width, height;
		
		public Rect(float x, float y, float width, float height)
		{
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
		
		public override string ToString() { return "(" + x + "," + y + "," + width + "," + height + ")"; }
	}
	
	public enum TextAnchor { MiddleCenter }
	
	public class Object { public string name; }
	public class Texture2D : Object { }
	public class AnimationClip : Object { }
	public class AudioClip : Object { }
	
	public class GUIStyle
	{
		public string name;
		public TextAnchor alignment;
		public float fixedWidth, fixedHeight;
	}
	
	public class GameObject : Object
	{
		public readonly Transform transform;
		List<Component> components = new List<Component>();
		bool active = true;
		
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}
		
		public bool activeSelf { get { return active; } }
		
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if(behaviour != null)
			{
				// As the serializer does, a public style left empty gets one named after the field.
				foreach(FieldInfo field in typeof(T).GetFields())
				{
					if(field.FieldType == typeof(GUIStyle) && field.GetValue(behaviour) == null)
					{
						field.SetValue(behaviour, new GUIStyle { name = field.Name });
					}
				}
				if(active)
				{
					behaviour.Wake();
				}
			}
			return component;
		}
		
		public T GetComponent<T>() where T : Component
		{
			return components.Find(delegate(Component component) { return component is T; }) as T;
		}
		
		public void SetActive(bool value)
		{
			if(active == value)
			{
				return;
			}
			active = value;
			foreach(Component component in components)
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if(behaviour != null && value)
				{
					behaviour.Wake();
				}else if(behaviour != null && behaviour.enabled){
					Engine.Send(behaviour, "OnDisable");
				}
			}
		}
	}
	
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
	}
	
	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
		// With no parents, the local angles are the world ones.
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
	}
	
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}
	
	public class Animation : Component
	{
		public AnimationClip clip;
		public void Play() { Play(clip.name); }
		/// <summary>
		/// This only logs the name, and nothing is animated, unlike Unity's Play.
		/// </summary>
		public void Play(string name) { Debug.Log(gameObject.name + " plays " + name); }
		public void PlayQueued(string name) { Debug.Log(gameObject.name + " queues " + name); }
	}
	
	public class Behaviour : Component
	{
		public bool enabled = true;
	}
	
	public class MonoBehaviour : Behaviour
	{
		bool awake;
		internal bool started;
		
		internal void Wake()
		{
			if(!awake)
			{
				awake = true;
				Engine.Send(this, "Awake");
			}
			if(enabled)
			{
				Engine.Send(this, "OnEnable");
			}
		}
	}
	
	/// <summary>
	/// Fixed at 0.02 here, unlike Unity, where deltaTime is the varying frame time outside
	/// FixedUpdate.
	/// </summary>
	public static class Time { public const float deltaTime = 0.02f; }
	/// <summary>
	/// A fixed 1280 by 720 screen, unlike Unity, which reports the real window size.
	/// </summary>
	public static class Screen { public const int width = 1280, height = 720; }
	public static class Debug { public static void Log(object message) { System.Console.WriteLine(message); } }
	
	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}
	
	public static class Mathf
	{
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int RoundToInt(float f) { return (int)System.Math.Round(f); }
		
		// A critically damped spring toward target over about smoothTime.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			// Unlike Unity's SmoothDamp, this one has no maximum speed and no check that stops the
			// value from passing target.
			float omega = 2 / Max(0.0001f, smoothTime);
			float x = omega * Time.deltaTime;
			float exp = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * Time.deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * exp;
			return target + (change + temp) * exp;
		}
	}
	
	public static class GUI
	{
		public static bool Button(Rect position, Texture2D image, GUIStyle style)
		{
			return Engine.Draw("button " + position + " " + image.name + " " + style.name, position);
		}
		
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Engine.Draw("button " + position + " " + style.name + " " + text, position);
		}
		
		// A tap takes the value at its height, from topValue at the top edge to bottomValue at the bottom.
		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue, GUIStyle slider, GUIStyle thumb)
		{
			if(Engine.Tapped(position))
			{
				value = topValue + (bottomValue - topValue) * (Engine.tapY - position.y) / position.height;
			}
			Engine.Draw("slider " + position + " " + slider.name + " " + value, position);
			return value;
		}
		
		public static void Label(Rect position, string text)
		{
			Engine.Draw("label " + position + " " + text, position);
		}
	}
	
	public static class Application
	{
		public static string loadedLevelName = "";
		
		// No scene content is loaded: the name changes and the live behaviours are told.
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Engine.SendAll("OnLevelWasLoaded", 0);
		}
	}
	
	public static class Resources
	{
		/// <summary>
		/// Any path gives a new AudioClip with that name, unlike Unity, which returns null for a
		/// missing asset and loads assets of any type.
		/// </summary>
		public static Object Load(string path) { return new AudioClip { name = path }; }
	}
	
	public static class AudioSource
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("sound " + clip.name); }
	}
	
	public class AndroidJavaObject : System.IDisposable
	{
		string className;
		public AndroidJavaObject(string className) { this.className = className; }
		/// <summary>
		/// This only logs the call, where Unity's version calls the static Java method.
		/// </summary>
		public void CallStatic(string methodName) { Debug.Log(className + "." + methodName + "()"); }
		public void Dispose() { }
	}
	
	/// <summary>
	/// The host: runs fixed steps, sends the messages by name and keeps the last step's screen.
	/// </summary>
	public static class Engine
	{
		internal static List<Component> components = new List<Component>();
		public static List<string> screen = new List<string>();
		static bool tapped;
		internal static float tapX, tapY;
		
		// One fixed step, with or without a tap at (x, y).
		public static void Step(bool tap, float x, float y)
		{
			SendAll("Start");
			SendAll("FixedUpdate");
			foreach(Component component in components)
			{
				Rigidbody body = component as Rigidbody;
				if(body != null && !body.isKinematic && body.gameObject.activeSelf)
				{
					// Bodies here move by velocity alone, with no gravity or collisions, unlike
					// Unity's default Rigidbody, which falls under gravity.
					body.transform.position += body.velocity * Time.deltaTime;
				}
			}
			SendAll("Update");
			screen.Clear();
			tapped = tap; tapX = x; tapY = y;
			SendAll("OnGUI");
			tapped = false;
		}
		
		internal static void SendAll(string message, params object[] args)
		{
			foreach(Component component in components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if(behaviour == null || !behaviour.enabled || !behaviour.gameObject.activeSelf || message == "Start" && behaviour.started)
				{
					continue;
				}
				behaviour.started |= message == "Start";
				Send(behaviour, message, args);
			}
		}
		
		internal static void Send(Component component, string message, params object[] args)
		{
			MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null)
			{
				method.Invoke(component, args);
			}
		}
		
		internal static bool Tapped(Rect r)
		{
			return tapped && tapX >= r.x && tapX < r.x + r.width && tapY >= r.y && tapY < r.y + r.height;
		}
		
		internal static bool Draw(string line, Rect position)
		{
			screen.Add(line);
			return Tapped(position);
		}
	}
}
