// Stand-in for Unity's value types and small engine services (UnityEngine): vectors, colours,
// rectangles, bounds, random numbers, screen, input, prefs, application, logging. Not Unity: only
// the members the game's scripts call, over the simulated frames of Engine.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 min => center - size * 0.5f;
		public Vector3 max => center + size * 0.5f;
		public bool Intersects(Bounds o)
		{
			return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		/// <summary>
		/// System.Random stands in for Unity's generator, so a given seed yields different numbers
		/// than it would in Unity.
		/// </summary>
		public static void InitState(int seed) { generator = new System.Random(seed); }
		/// <summary>The upper bound is left out; an empty range gives min, as in Unity.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		/// <summary>Both bounds are in.</summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("" + message); }
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen
	{
		/// <summary>
		/// The size is always 1024 by 768, whereas Unity reports the real screen or window size.
		/// </summary>
		public static int width => 1024;
		public static int height => 768;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
	}

	public enum KeyCode { None, Escape }

	/// <summary>Reads the input state that Engine sets for the current frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition => Engine.mousePosition;
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return Engine.keyDown == key && key != KeyCode.None; }
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public static class AudioListener
	{
		internal static bool paused;
		public static bool pause
		{
			get { return paused; }
			set { if (value != paused) Engine.Print(value ? "audio: listener paused" : "audio: listener unpaused"); paused = value; }
		}
	}

	public static class WWW
	{
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
	}

	/// <summary>Kept in memory; the player loads and saves them in a file between runs.</summary>
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		internal static string file;

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			// If Load has not named a file, Save keeps nothing beyond the run. Unity's Save always
			// writes the prefs to the device's storage.
			if (file != null)
				File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value));
		}
		internal static void Load(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
					values[f[0]] = f[1] == "int" ? int.Parse(f[2]) : (object)f[2];
		}
	}

	public static class Application
	{
		public static int loadedLevel => Engine.sceneIndex;
		public static void LoadLevel(int index) { Engine.pendingScene = Engine.BuildOrder[index]; }
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static void OpenURL(string url) { Engine.Print("open " + url); }
		public static void Quit() { Engine.quit = true; }
	}

	/// <summary>Sign-in stand-in: nobody is signed in here.</summary>
	public static class Social
	{
		public static void ShowLeaderboardUI() { Engine.Print("social: nobody is signed in, no leaderboard"); }
	}

	/// <summary>Device stand-in: there is no Java here; calls hand back a stand-in object.</summary>
	public class AndroidJavaObject
	{
		public readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T CallStatic<T>(string method, params object[] args) { return Stand<T>(method); }
		public T GetStatic<T>(string field) { return Stand<T>(field); }
		T Stand<T>(string member) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + member) : default(T); }
	}
}
