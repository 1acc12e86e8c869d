// Stand-in for the Unity player's engine loop (not a Unity API): simulated frames of 1/30 s, scene
// loading from the placeholder lists in scenes/, behaviours' Start and Update, coroutines, deferred
// destruction, and the input that the console player and the tests feed (taps, drags, keys).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Player")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Game.Tests")]

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame advances by exactly this much simulated time, whereas in Unity the time
		/// between frames varies from frame to frame.
		/// </summary>
		public const float DeltaTime = 1f / 30;
		/// <summary>The build settings' scene order.</summary>
		public static readonly string[] BuildOrder = { "Splash", "MainMenu", "GameScene", "StoreScene", "FinalScene", "Gameplay" };

		class Routine : Coroutine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double wakeAt; }

		internal static readonly List<GameObject> Objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<GameObject> doomed = new List<GameObject>();
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static event Action<string> Printed;

		public static double time { get; private set; }
		static int frameCount;
		public static string sceneName { get; private set; }
		internal static int sceneIndex => Array.IndexOf(BuildOrder, sceneName);
		internal static string pendingScene;
		public static bool quit;

		internal static Vector3 mousePosition;
		internal static bool mouseDown, mouseUp;
		internal static KeyCode keyDown;
		/// <summary>The object under the mouse while the button is held: tapped or dragged.</summary>
		public static GameObject mouseTarget { get; private set; }
		static bool mouseEvents;

		public static void Print(string line)
		{
			Log.Add(line);
			Printed?.Invoke(line);
		}
		internal static void Error(string line)
		{
			Errors.Add(line);
			Print("error: " + line);
		}

		/// <summary>Clears every object, routine, pref and log line, and seeds Random.</summary>
		public static void Reset(int seed)
		{
			Objects.Clear(); routines.Clear(); doomed.Clear(); Log.Clear(); Errors.Clear();
			PlayerPrefs.DeleteAll();
			Random.InitState(seed);
			time = 0; frameCount = 0; pendingScene = null; sceneName = null; quit = false;
			mouseDown = mouseUp = false; keyDown = KeyCode.None; mouseTarget = null;
			AudioListener.paused = false; Cursor.visible = true;
		}

		internal static void Register(GameObject o) { Objects.Add(o); }

		/// <summary>The game destroys whole objects only; they and their children go at the end of the frame.</summary>
		internal static void Destroy(Object obj)
		{
			// Only a GameObject is queued here. A component passed in stays on its object, whereas
			// Unity's Destroy removes that component.
			if (obj is GameObject go)
				doomed.AddRange(go.transform.SelfAndDescendants());
		}
		static IEnumerable<GameObject> SelfAndDescendants(this Transform t)
		{
			yield return t.gameObject;
			foreach (Transform child in t.children)
				foreach (GameObject o in child.SelfAndDescendants())
					yield return o;
		}

		/// <summary>Removes a component at once (a finished or replaced tween).</summary>
		internal static void RemoveNow(Component c)
		{
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		static void EndOfFrame()
		{
			foreach (GameObject go in doomed.ToList())
			{
				go.destroyed = true;
				Objects.Remove(go);
				go.transform.parent?.children.Remove(go.transform);
			}
			doomed.Clear();
			if (pendingScene != null)
			{
				string next = pendingScene;
				pendingScene = null;
				LoadScene(next);
			}
		}

		/// <summary>The current scene's objects go; the named scene's placeholders come. Their Start
		/// runs on the next frame.</summary>
		public static void LoadScene(string scene)
		{
			// Every object goes. Nothing here keeps an object across a load the way Unity's
			// DontDestroyOnLoad does.
			foreach (GameObject o in Objects) { o.destroyed = true; foreach (Component c in o.components) c.destroyed = true; }
			Objects.Clear(); routines.Clear();
			sceneName = scene;
			Print("scene " + scene);
			SceneList.Load(Path.Combine(AppContext.BaseDirectory, "scenes", scene + ".txt"));
		}
		public static void LoadScene(int index) { LoadScene(BuildOrder[index]); }

		public static void Step()
		{
			time += DeltaTime;
			frameCount++;
			// Start is the only message a new behaviour gets here. Unity also sends Awake and
			// OnEnable, and nothing in this loop calls them.
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started).ToList())
				if (!b.IsGone && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start");
				}
			if (mouseEvents && mouseTarget != null)
				foreach (MonoBehaviour b in mouseTarget.GetComponents<MonoBehaviour>())
					Call(b, mouseDown ? "OnMouseDown" : mouseUp ? "OnMouseUp" : "OnMouseDrag");
			foreach (MonoBehaviour b in Behaviours().ToList())
				if (!b.IsGone && b.started && b.enabled && b.gameObject.activeInHierarchy)
					Call(b, "Update");
			foreach (Routine r in routines.ToList())
			{
				if (r.owner.IsGone || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (frameCount >= r.frame && time + 1e-6 >= r.wakeAt) Advance(r);
			}
			EndOfFrame();
			mouseDown = mouseUp = false;
			keyDown = KeyCode.None;
		}

		static IEnumerable<MonoBehaviour> Behaviours() { return Objects.ToList().SelectMany(o => o.GetComponents<MonoBehaviour>()); }

		/// <summary>Runs frames until the given simulated seconds have passed, or the game quits.</summary>
		public static void Wait(double seconds)
		{
			double until = time + seconds - 1e-6;
			while (time < until && !quit) Step();
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Advance(r);
			return r;
		}
		internal static void StopCoroutine(Coroutine routine) { routines.Remove(routine as Routine); }
		static void Advance(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more) { routines.Remove(r); return; }
			r.frame = frameCount + 1;
			// Any yielded value other than WaitForSeconds, including another coroutine, resumes on
			// the next frame. Unity instead waits for a yielded coroutine to finish.
			r.wakeAt = r.body.Current is WaitForSeconds w ? time + w.seconds : 0;
		}

		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, bool withArgument)
		{
			if (methods.TryGetValue((type, name, withArgument), out MethodInfo found)) return found;
			List<MethodInfo> candidates = new List<MethodInfo>();
			for (Type t = type; t != null; t = t.BaseType)
				candidates.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1));
			found = candidates.OrderBy(m => m.GetParameters().Length == (withArgument ? 1 : 0) ? 0 : 1).FirstOrDefault();
			return methods[(type, name, withArgument)] = found;
		}
		internal static object Invoke(object target, MethodInfo method, object[] args)
		{
			try { return method.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}
		static void Call(MonoBehaviour b, string message)
		{
			MethodInfo method = FindMethod(b.GetType(), message, false);
			if (method == null || method.GetParameters().Length != 0) return;
			if (Invoke(b, method, new object[0]) is IEnumerator routine)
				b.StartCoroutine(routine);
		}
		static void Report(Exception e)
		{
			Error(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault(l => l.Contains(" in "))?.Trim());
		}

		// ---- input, as a person gives it ----

		public static GameObject Find(string name)
		{
			GameObject o = GameObject.Find(name);
			if (o == null) throw new ArgumentException("no active object named " + name);
			return o;
		}

		/// <summary>Mouse at the object's screen point, button down one frame and up the next.</summary>
		public static void Tap(GameObject target)
		{
			Press(target);
			Release();
		}

		/// <summary>Down on the object, moved to the world point over frames, released there.</summary>
		public static void Drag(GameObject target, Vector3 to, int frames = 10)
		{
			Press(target);
			Vector3 from = mousePosition;
			Vector3 end = Camera.main.WorldToScreenPoint(to);
			for (int i = 1; i <= frames; i++)
			{
				mousePosition = Vector3.Lerp(from, end, (float)i / frames);
				Step();
			}
			Release();
		}

		static void Press(GameObject target)
		{
			mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
			mouseTarget = target;
			Collider collider = target.GetComponent<Collider>();
			mouseEvents = collider != null && collider.enabled;
			mouseDown = true;
			Step();
		}
		static void Release()
		{
			mouseUp = true;
			Step();
			mouseTarget = null;
			mouseEvents = false;
		}

		public static void Key(KeyCode key)
		{
			keyDown = key;
			Step();
		}

		/// <summary>The object and its children: path, active, tag, position, renderer, sprite, text, clip,
		/// animator, emitter, and a sorting order other than 0.</summary>
		public static IEnumerable<string> Describe(GameObject o, string path = null)
		{
			path = path == null ? o.name : path + "/" + o.name;
			string line = path + (o.activeSelf ? "" : " inactive") + " tag=" + o.tag + " pos=" + o.transform.position;
			Renderer r = o.GetComponent<Renderer>();
			if (r != null) line += " renderer=" + (r.enabled ? "on" : "off");
			tk2dSprite s = o.GetComponent<tk2dSprite>();
			if (s != null) line += " sprite=" + s.CurrentSprite.name + " alpha=" + s.color.a.ToString("0.00");
			tk2dTextMesh t = o.GetComponent<tk2dTextMesh>();
			if (t != null) line += " text=\"" + t.text + "\"";
			tk2dSpriteAnimator a = o.GetComponent<tk2dSpriteAnimator>();
			if (a != null && a.Playing) line += " clip=" + a.CurrentClip.name;
			Animator animator = o.GetComponent<Animator>();
			if (animator != null) line += " animator=" + (animator.enabled ? "on" : "off");
			ParticleEmitter emitter = o.GetComponent<ParticleEmitter>();
			if (emitter != null) line += " emit=" + (emitter.emit ? "on" : "off");
			if (r != null && r.sortingOrder != 0) line += " order=" + r.sortingOrder;
			yield return line;
			foreach (Transform child in o.transform.children.ToList())
				foreach (string l in Describe(child.gameObject, path))
					yield return l;
		}
	}

	/// <summary>Reads a placeholder scene list: one object a line,
	/// <c>NAME [&lt; PARENT] [#TAG] [@X,Y] [!off] [: Component field=value ...]</c>.
	/// A field or property takes a number, a word, or another object of the scene (for a GameObject
	/// or component field). Every sprite shares one blank collection.</summary>
	static class SceneList
	{
		static readonly Regex line = new Regex(@"^(?<name>[^<#@!:]+?)\s*(<\s*(?<parent>[^#@!:]+?))?\s*(#(?<tag>\S+))?\s*(@(?<x>[-\d.]+),(?<y>[-\d.]+))?\s*(?<off>!off)?\s*(:(?<parts>.*))?$");
		static readonly tk2dSpriteCollectionData collection = new tk2dSpriteCollectionData();

		internal static void Load(string path)
		{
			var lines = File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("//"))
				.Select(l => line.Match(l)).ToList();
			var made = lines.Select(m => new GameObject(m.Groups["name"].Value)).ToList();
			GameObject Named(string name)
			{
				return made.FirstOrDefault(o => o.name == name) ?? throw new InvalidDataException(path + ": no object " + name);
			}
			for (int i = 0; i < lines.Count; i++)
			{
				Match m = lines[i];
				GameObject o = made[i];
				if (m.Groups["parent"].Success)
				{
					o.transform.parent = Named(m.Groups["parent"].Value).transform;
					o.transform.localPosition = Vector3.zero;
				}
				if (m.Groups["tag"].Success) o.tag = m.Groups["tag"].Value;
				if (m.Groups["x"].Success) o.transform.position = new Vector2(float.Parse(m.Groups["x"].Value), float.Parse(m.Groups["y"].Value));
			}
			for (int i = 0; i < lines.Count; i++)
			{
				Component last = null;
				foreach (string part in lines[i].Groups["parts"].Value.Split(' ', StringSplitOptions.RemoveEmptyEntries))
				{
					string[] kv = part.Split('=');
					if (kv.Length == 1)
					{
						Type type = typeof(Engine).Assembly.GetType(part) ?? typeof(Engine).Assembly.GetType("UnityEngine." + part)
							?? throw new InvalidDataException(path + ": no component " + part);
						last = made[i].GetComponent(type) ?? made[i].AddComponent(type);
						continue;
					}
					FieldInfo field = last.GetType().GetField(kv[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					PropertyInfo property = last.GetType().GetProperty(kv[0]);
					Type ft = field?.FieldType ?? property?.PropertyType ?? throw new InvalidDataException(path + ": no field " + part);
					object value = ft == typeof(GameObject) ? Named(kv[1])
						: typeof(Component).IsAssignableFrom(ft) ? Named(kv[1]).GetComponent(ft)
						: ft == typeof(string) ? kv[1]
						: Convert.ChangeType(kv[1], ft, System.Globalization.CultureInfo.InvariantCulture);
					if (field != null) field.SetValue(last, value); else property.SetValue(last, value);
				}
				foreach (tk2dSprite sprite in made[i].GetComponents<tk2dSprite>())
					sprite.Collection = collection;
			}
			for (int i = 0; i < lines.Count; i++)
				if (lines[i].Groups["off"].Success) made[i].SetActive(false);
		}
	}
}
