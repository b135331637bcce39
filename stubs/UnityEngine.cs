// Stand-in for the Unity engine: only the members that the game's scripts call. The iPhone's
// screen and speaker write to the console.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public enum RuntimePlatform { OSXEditor, IPhonePlayer }

	public enum EventType { MouseUp, Repaint }

	public class Object {
		public string name;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class AudioSource : Object {
		public void Play() {
			Console.WriteLine("Play " + name);
		}
	}

	public class GUIStyle {
		public string name;
	}

	public class MonoBehaviour {
		// Calls the named method, a private one too.
		public void SendMessage(string methodName) {
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
		}
	}

	public struct Vector2 {
		public float x, y;
	}

	public struct Vector3 {
		public float x, y, z;
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString() {
			return FormattableString.Invariant($"(x:{x:F2}, y:{y:F2}, width:{width:F2}, height:{height:F2})");
		}
	}

	public class Event {
		public static Event current;
		public EventType type;
		public Vector2 mousePosition;
	}

	public static class GUI {
		public static void DrawTexture(Rect position, Texture image) {
			Console.WriteLine("DrawTexture " + image.name + " " + position);
		}

		// True when a tap is let go inside the button.
		public static bool Button(Rect position, string text, GUIStyle style) {
			Console.WriteLine("Button " + style.name + " " + position);
			return Event.current.type == EventType.MouseUp && position.Contains(Event.current.mousePosition);
		}
	}

	public static class Screen {
		/// <summary>
		/// These are plain fields that any caller may overwrite, unlike Unity, where Screen.width
		/// and Screen.height are read-only values taken from the display.
		/// </summary>
		public static int width = 480, height = 320;
	}

	public static class Input {
		public static Vector3 acceleration;
	}

	/// <summary>
	/// Values live only in a static dictionary for this process and are never written to disk,
	/// unlike Unity, which keeps PlayerPrefs between runs.
	/// </summary>
	public static class PlayerPrefs {
		private static Dictionary<string, object> s_Prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) {
			return s_Prefs.TryGetValue(key, out object value) ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			s_Prefs[key] = value;
		}

		public static float GetFloat(string key, float defaultValue = 0) {
			return s_Prefs.TryGetValue(key, out object value) ? (float)value : defaultValue;
		}

		public static void SetFloat(string key, float value) {
			s_Prefs[key] = value;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogWarning(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.IPhonePlayer;

		public static void LoadLevel(string name) {
			Console.WriteLine("LoadLevel " + name);
		}
	}
}
