// Stand-in for the Unity engine: only the members that the scripts, the example and the tests call.
// GameObject.SendMessage calls a script method (Start, Update, OnGUI) on each component as the engine
// does; GUI stands in for the renderer and prints one line for each thing it draws.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class GameObject
	{
		private readonly List<Component> components = new List<Component>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public void SendMessage(string methodName)
		{
			foreach (Component component in components)
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	/// <summary>In memory; a missing key, or one stored as another type, gives 0 or "".</summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		/// <summary>In screen pixels, origin bottom-left.</summary>
		public Vector2 position;
	}

	/// <summary>The host sets keyDown and touches for one frame, then clears them.</summary>
	public static class Input
	{
		public static KeyCode keyDown;
		public static Touch[] touches = new Touch[0];

		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}

	public class GUITexture : Component
	{
		/// <summary>The texture's rect on the screen, in screen pixels with the origin bottom-left.</summary>
		public Rect pixelInset;

		public bool HitTest(Vector2 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public static class Application
	{
		/// <summary>The level asked for by LoadLevel; the host loads it after the frame.</summary>
		public static string requestedLevel;
		public static bool quitRequested;

		public static void LoadLevel(string name) { requestedLevel = name; }
		public static void Quit() { quitRequested = true; }
	}

	public static class Resources
	{
		/// <summary>A texture when Resources/&lt;path&gt;.png lies beside the build, else null.</summary>
		public static Texture2D Load(string path)
		{
			bool found = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"));
			return found ? new Texture2D { name = Path.GetFileName(path) } : null;
		}
	}

	public class Texture2D
	{
		public string name;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class RectOffset
	{
		public int left, right;
	}

	public class GUIStyle
	{
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }

		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public static Color yellow { get { return new Color(1f, 1f, 0f); } }
	}

	public enum FontStyle { Normal, Bold }

	public enum TextAnchor { UpperLeft, MiddleLeft, MiddleCenter, MiddleRight }

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }

		public override string ToString() { return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>
	/// Stands in for the renderer: each call prints one line with its rect and its text or texture
	/// name. A button returns true when the pending click lies in its rect; the first one takes it.
	/// </summary>
	public static class GUI
	{
		/// <summary>A click handed in for this frame, in GUI pixels with the origin top-left.</summary>
		public static Vector2? click;

		public static bool Button(Rect position, string text) { return Button(position, text, null); }

		public static bool Button(Rect position, string text, GUIStyle style) { Draw("Button", position, "\"" + text + "\""); return Take(position); }

		public static bool Button(Rect position, Texture2D image) { Draw("Button", position, image?.name); return Take(position); }

		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, "\"" + text + "\""); }

		public static void Box(Rect position, string text) { Draw("Box", position, "\"" + text + "\""); }

		public static void DrawTexture(Rect position, Texture2D image) { Draw("DrawTexture", position, image?.name); }

		private static bool Take(Rect position)
		{
			if (click == null || !position.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		private static void Draw(string kind, Rect position, string content) { Console.WriteLine(kind + " " + position + " " + content); }
	}
}
