// A plain stand-in for the Unity engine, not the engine: only the members that src/ and the
// example call. It is the screen: every GUI control drawn, scene load, URL opened, object shown
// or hidden or moved, animation and sound played prints one line. PNG through BigGustave.
using System;
using System.Collections.Generic;
using System.Reflection;
using BigGustave;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float f) => new Vector2(a.x * f, a.y * f);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Rect(Rect r) : this(r.x, r.y, r.width, r.height) {}
	}

	public enum TextAnchor { UpperLeft, UpperCenter, MiddleRight }

	public class Object
	{
		public string name;
		/// <summary>
		/// Here this is only a null check, whereas Unity's operator also gives false for a
		/// destroyed object.
		/// </summary>
		public static implicit operator bool(Object o) => o != null;
	}

	public class Texture : Object {}

	public class Texture2D : Texture
	{
		Png png;
		public bool LoadImage(byte[] data) { png = Png.Open(data); return true; }
		public byte[] EncodeToPNG() => PngBuilder.FromPng(png).Save();
	}

	public class AudioClip : Object {}
	public class Material : Object { public Vector2 mainTextureOffset; }

	public class GameObject : Object
	{
		public static List<GameObject> all = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public Transform transform;
		bool shown = true;

		public GameObject(string name) { this.name = name; all.Add(this); transform = AddComponent<Transform>(); }
		public bool active { get { return shown; } set { shown = value; Console.WriteLine((value ? "show " : "hide ") + name); } }
		public Animation animation => GetComponent<Animation>();
		public static GameObject Find(string name) => all.Find(go => go.name == name && go.shown);

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		// Calls the method of that name on every component that has one, as the engine does.
		public void SendMessage(string methodName, object value = null)
		{
			// A name that no component has is ignored silently, whereas Unity's SendMessage by
			// default logs an error when there is no receiver.
			foreach(Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(m != null)
					m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class MonoBehaviour : Component {}

	public class Transform : Component
	{
		Vector3 pos;
		public Vector3 position { get { return pos; } set { pos = value; Console.WriteLine(gameObject.name + " at " + value); } }
	}

	public class Animation : Component
	{
		public void Play() { Console.WriteLine("play animation " + gameObject.name); }
		/// <summary>
		/// Does nothing here, whereas Unity's Stop halts the playing animations.
		/// </summary>
		public void Stop() {}
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("play sound " + clip.name); }
	}

	public class Renderer : Component { public Material material = new Material(); }

	public static class Time { public static float time, deltaTime; }

	public static class Screen { public static int width, height; }

	// Set by the host for each frame; the mouse in screen pixels from the top left.
	public static class Input { public static bool anyKeyDown, mouseDown; public static Vector2 mousePosition; }

	public static class Application
	{
		public static string dataPath, levelToLoad;
		public static bool quit;
		public static bool isLoadingLevel => levelToLoad != null;
		/// <summary>
		/// Only records the name, which Host.Settle then loads, whereas Unity replaces the scene
		/// itself.
		/// </summary>
		public static void LoadLevel(string name) { Console.WriteLine("LoadLevel " + name); levelToLoad = name; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { Console.WriteLine("Quit"); quit = true; }
	}

	public class GUIContent
	{
		public string text, tooltip;
		public Texture image;
		public GUIContent(string text, string tooltip = "") { this.text = text; this.tooltip = tooltip; }
		public GUIContent(Texture image, string tooltip = "") { this.image = image; this.tooltip = tooltip; }
	}

	public class GUIStyle { public TextAnchor alignment; }

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot) { GUI.scale = scale; GUI.pivot = pivot; }
	}

	public static class GUI
	{
		public static string tooltip = "";
		public static Vector2 scale = new Vector2(1, 1), pivot;

		// Prints the control where it lands; true when the mouse is on it, whose tooltip it takes.
		static bool Control(string kind, Rect r, GUIContent c, GUIStyle style)
		{
			float x = pivot.x + (r.x - pivot.x) * scale.x, y = pivot.y + (r.y - pivot.y) * scale.y;
			float w = r.width * scale.x, h = r.height * scale.y;
			Console.WriteLine(string.Format("{0} {1} ({2:0.#}, {3:0.#}, {4:0.#}, {5:0.#}){6}", kind,
				c.image ? c.image.name : "\"" + c.text + "\"", x, y, w, h, style == null ? "" : " " + style.alignment));
			Vector2 m = Input.mousePosition;
			bool over = m.x >= x && m.x < x + w && m.y >= y && m.y < y + h;
			if(over && c.tooltip != "")
				tooltip = c.tooltip;
			return over;
		}
		public static bool Button(Rect r, Texture image) => Button(r, new GUIContent(image));
		/// <summary>
		/// True in any frame where mouseDown is set over the rect, whereas Unity's button reports a
		/// click on mouse release inside it.
		/// </summary>
		public static bool Button(Rect r, GUIContent c, GUIStyle style = null) => Control("Button", r, c, style) && Input.mouseDown;
		public static void Label(Rect r, string text) { Control("Label", r, new GUIContent(text), null); }
		public static void Label(Rect r, GUIContent c) { Control("Label", r, c, null); }
		public static void Box(Rect r, string text) { Control("Box", r, new GUIContent(text), null); }
		public static void DrawTexture(Rect r, Texture image) { Control("Texture", r, new GUIContent(image), null); }
	}
}
