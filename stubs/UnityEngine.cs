// Stand-in for the Unity engine: the objects, components, messages, coroutines, time, input and saved prefs that the
// game's scripts call, and the host loop that the start drives. It renders nothing and plays no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied in this stub; any other Object throws
			// InvalidCastException, while Unity also instantiates components and other assets.
			return Host.Clone((GameObject)original);
		}

		public static void Destroy(Object obj)
		{
			if (obj is null) return;
			Host.destroyQueue.Add(obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool prefab;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.Attach(this);
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			// Only Awake runs when the object becomes active, and coroutines stop when it goes
			// inactive; Unity also calls OnEnable and OnDisable, which this stub never calls.
			if (!was && activeInHierarchy) Host.Awaken(this);
			if (was && !activeInHierarchy) Host.StopAll(this);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.Attach(this);
			components.Add(c);
			if (!Host.building && !prefab && activeInHierarchy) Host.Awaken(this);
			return c;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		/// <summary>Calls the method of that name, public or private, on every component; not on an inactive object.</summary>
		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (var c in components.OfType<MonoBehaviour>().ToArray())
			{
				var m = Host.FindMethod(c.GetType(), methodName);
				if (m == null) continue;
				received = true;
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			// The name is matched whole, so a slash has no special meaning here; Unity reads a
			// name with slashes as a hierarchy path.
			return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }

		internal virtual void Attach(GameObject owner)
		{
			gameObject = owner;
			name = owner.name;
		}

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	/// <summary>
	/// There is no enabled flag: a behaviour gets Start, Update and LateUpdate whenever its object
	/// is active, unlike Unity, which skips disabled behaviours.
	/// </summary>
	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Camera camera { get { return GetComponent<Camera>(); } }

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = Host.FindMethod(GetType(), methodName);
			// A method name that is not found throws NullReferenceException here, where Unity logs
			// an error; on an inactive object the call returns null with no error.
			var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return Host.StartRoutine(this, methodName, routine);
		}

		/// <summary>Ends every coroutine of that name on this behaviour; one that stops itself runs on to its next yield.</summary>
		public void StopCoroutine(string methodName)
		{
			foreach (var c in Host.coroutines)
				if (c.owner == this && c.name == methodName) c.stopped = true;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal double resumeAt;
		internal bool stopped;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform transform { get { return this; } }

		public Quaternion localRotation
		{
			get { return Quaternion.Euler(localEulerAngles); }
			set { localEulerAngles = value.eulerAngles; }
		}

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null) _parent.children.Remove(this);
				// Reparenting keeps localPosition, so the world position moves; Unity's parent
				// setter keeps the world position, rotation and scale instead.
				_parent = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 lossyScale
		{
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}

		/// <summary>World position: the parents' offsets and scales, without their rotations.</summary>
		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
			set
			{
				if (_parent == null) { localPosition = value; return; }
				Vector3 s = _parent.lossyScale, d = value - _parent.position;
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion
	{
		/// <summary>
		/// Only the Euler angles are stored, returned exactly as given; Unity keeps a real
		/// quaternion and reports eulerAngles normalized to 0..360.
		/// </summary>
		Vector3 euler;
		public Vector3 eulerAngles { get { return euler; } }
		public static Quaternion Euler(Vector3 angles) { return new Quaternion { euler = angles }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color white { get { return new Color(1, 1, 1); } }
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object o) { return o is Rect r && this == r; }
		public override int GetHashCode() { return x.GetHashCode() ^ width.GetHashCode(); }
		public override string ToString() { return string.Format("({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", x, y, width, height); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// Every frame lasts exactly Host.Step here, times timeScale; Unity measures the real time
		/// since the last frame.
		/// </summary>
		public static float deltaTime { get { return Host.Step * timeScale; } }
		public static float unscaledDeltaTime { get { return Host.Step; } }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		/// <summary>This is the Android build: the back key arrives as Escape.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>Loads at the end of the frame: every scene object is destroyed, then the level's builder runs.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }

		public static void Quit()
		{
			Host.Broadcast("OnApplicationQuit", null);
			PlayerPrefs.Save();
			Host.Quit = true;
		}
	}

	/// <summary>Saved as a plain key/value file in the working directory; a test points Path at its own file.</summary>
	public static class PlayerPrefs
	{
		public static string Path = "PlayerPrefs.prefs";
		static Dictionary<string, string> values;
		static string loadedFrom;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != Path)
				{
					loadedFrom = Path;
					values = new Dictionary<string, string>();
					if (File.Exists(Path))
						foreach (var line in File.ReadAllLines(Path))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
				}
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out var v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
		public static void Save() { File.WriteAllLines(Path, Values.Select(kv => kv.Key + "\t" + kv.Value)); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>
		/// Backed by System.Random, so a seed gives a different sequence from Unity's generator
		/// with the same seed.
		/// </summary>
		public static int seed { set { random = new System.Random(value); } }
		/// <summary>The maximum is left out.</summary>
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
		/// <summary>Both ends are in.</summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed and writable here; Unity's Screen.width and Screen.height are read-only and report
		/// the actual display.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1f;

		public static Camera main
		{
			// Returns the camera on the first active object that has one; Unity returns the first
			// enabled camera tagged MainCamera.
			get { return Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		/// <summary>A plain orthographic mapping: the camera's view is orthographicSize high on each side of its position.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 d = p - transform.position;
			// Ignores the camera's rect and rotation; Unity maps into the rect's viewport.
			return new Vector3((d.x / (orthographicSize * aspect) + 1) / 2 * Screen.width, (d.y / orthographicSize + 1) / 2 * Screen.height, d.z);
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Silent: it keeps what it was asked to play.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public void Play() { }
		public void Pause() { }
		public void Stop() { }
	}

	public class HideInInspector : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	/// <summary>
	/// No required component is added here; Unity adds the listed components when a behaviour with
	/// this attribute is added.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	public static class Social
	{
		/// <summary>
		/// Active starts null here, so these members throw until something sets it, as
		/// PlayGamesPlatform.Activate does; Unity starts with a built-in default platform.
		/// </summary>
		public static SocialPlatforms.ISocialPlatform Active { get; set; }
		public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
	}

	/// <summary>The host's side, which the start drives: frames, levels, keys, focus and the services' answers.</summary>
	public static class Host
	{
		public static float Step = 0.02f;
		public static bool Quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
		static readonly List<Action> posted = new List<Action>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static string pendingLevel;
		internal static bool building;
		internal static double scaledTime;

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static void RegisterLevel(string name, Action build) { levels[name] = build; }

		/// <summary>Runs the callback at the start of the next frame, as a service's answer would arrive.</summary>
		public static void Post(Action callback) { posted.Add(callback); }

		public static void PressKey(KeyCode key) { keysNext.Add(key); }

		/// <summary>Destroys every scene object, builds the level, then wakes every active object in creation order.</summary>
		public static void LoadLevel(string name)
		{
			ClearScene();
			building = true;
			try { levels[name](); }
			finally { building = false; }
			foreach (var o in objects.ToArray())
				if (o.activeInHierarchy) Awaken(o, false);
		}

		/// <summary>Takes an object and its children out of the scene: never updated, never found, only copied.</summary>
		public static GameObject MakePrefab(GameObject root)
		{
			foreach (var t in Tree(root.transform))
			{
				t.gameObject.prefab = true;
				objects.Remove(t.gameObject);
			}
			return root;
		}

		/// <summary>Sends a message to every active object, as the player does for focus and quit.</summary>
		public static void Broadcast(string message, object value)
		{
			foreach (var o in objects.ToArray())
				if (o.activeInHierarchy && o.components.Any(c => FindMethod(c.GetType(), message) != null)) o.SendMessage(message, value);
		}

		public static void Run(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds / Step); i < n && !Quit; i++) Frame();
		}

		/// <summary>One frame: answers, Start, Update, coroutines, LateUpdate, then destroys and the level load.</summary>
		public static void Frame()
		{
			keysDown.Clear();
			keysDown.UnionWith(keysNext);
			keysNext.Clear();
			scaledTime += Time.deltaTime;
			var answers = posted.ToArray();
			posted.Clear();
			foreach (var a in answers) a();
			Call("Start", mb => !mb.started && mb.awoken, mb => mb.started = true);
			// A behaviour switched on during a pass joins that pass from the next frame.
			var pass = ActiveBehaviours();
			Call("Update", mb => mb.started && pass.Contains(mb), null);
			foreach (var c in coroutines.ToArray())
				if (!c.stopped && scaledTime + 1e-6 >= c.resumeAt) Advance(c);
			coroutines.RemoveAll(c => c.stopped);
			pass = ActiveBehaviours();
			Call("LateUpdate", mb => mb.started && pass.Contains(mb), null);
			keysDown.Clear();
			foreach (var o in destroyQueue.ToArray())
			{
				if (o is GameObject g) Remove(g);
				else if (o is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; coroutines.RemoveAll(r => r.owner == c); }
			}
			destroyQueue.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		/// <summary>Clears the scene, the queues and the time, for a new run.</summary>
		public static void Reset()
		{
			ClearScene();
			posted.Clear();
			destroyQueue.Clear();
			keysNext.Clear();
			pendingLevel = null;
			Quit = false;
			Time.timeScale = 1f;
			scaledTime = 0;
		}

		static void ClearScene()
		{
			foreach (var o in objects.ToArray()) Remove(o);
			coroutines.Clear();
		}

		static void Call(string message, Func<MonoBehaviour, bool> when, Action<MonoBehaviour> before)
		{
			foreach (var o in objects.ToArray())
				foreach (var mb in o.components.OfType<MonoBehaviour>().ToArray())
				{
					if (!o.activeInHierarchy || mb.destroyed || !when(mb)) continue;
					before?.Invoke(mb);
					var m = FindMethod(mb.GetType(), message);
					if (m != null && m.GetParameters().Length == 0) m.Invoke(mb, null);
				}
		}

		static HashSet<MonoBehaviour> ActiveBehaviours()
		{
			return new HashSet<MonoBehaviour>(objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()));
		}

		internal static void Awaken(GameObject go) { Awaken(go, building); }

		static void Awaken(GameObject go, bool wait)
		{
			if (wait || go.prefab) return;
			foreach (var t in Tree(go.transform).ToArray())
				if (t.gameObject.activeInHierarchy)
					foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
						if (!mb.awoken)
						{
							mb.awoken = true;
							FindMethod(mb.GetType(), "Awake")?.Invoke(mb, null);
						}
		}

		internal static void StopAll(GameObject go)
		{
			var owners = new HashSet<GameObject>(Tree(go.transform).Select(t => t.gameObject));
			foreach (var c in coroutines)
				if (owners.Contains(c.owner.gameObject)) c.stopped = true;
		}

		static void Remove(GameObject go)
		{
			if (go.destroyed) return;
			StopAll(go);
			foreach (var t in Tree(go.transform).ToArray())
			{
				t.gameObject.destroyed = true;
				foreach (var c in t.gameObject.components) c.destroyed = true;
				objects.Remove(t.gameObject);
			}
			go.transform.parent = null;
		}

		/// <summary>An object's transform and all below it, parents first.</summary>
		public static IEnumerable<Transform> Tree(Transform root)
		{
			yield return root;
			foreach (var child in root.children.ToArray())
				foreach (var t in Tree(child)) yield return t;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				var m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				if (m != null) return m;
			}
			return null;
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, string name, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy) return null;
			var c = new Coroutine { owner = owner, name = name, routine = routine };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			if (!c.routine.MoveNext()) { c.stopped = true; return; }
			// Any yield other than WaitForSeconds, including a Coroutine, resumes on the next
			// frame; Unity waits for a yielded coroutine to finish.
			var wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = scaledTime + (wait == null ? 1e-9 : wait.seconds);
		}

		/// <summary>Copies a prefab with its children and components; the copy's public fields point at the copy's own parts.</summary>
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<object, object>();
			GameObject CopyTree(Transform source, Transform parent)
			{
				var go = new GameObject(parent == null ? source.gameObject.name + "(Clone)" : source.gameObject.name);
				go.active = source.gameObject.active;
				go.transform.localPosition = source.localPosition;
				go.transform.localScale = source.localScale;
				go.transform.localEulerAngles = source.localEulerAngles;
				go.transform.parent = parent;
				map[source.gameObject] = go;
				map[source] = go.transform;
				foreach (var c in source.gameObject.components.Skip(1))
				{
					var copy = (Component)Activator.CreateInstance(c.GetType());
					copy.Attach(go);
					go.components.Add(copy);
					map[c] = copy;
				}
				foreach (var child in source.children.ToArray()) CopyTree(child, go.transform);
				return go;
			}
			var root = CopyTree(original.transform, null);
			object Remap(object v) { return v != null && map.TryGetValue(v, out var m) ? m : v; }
			foreach (var original_c in map.Keys.OfType<Component>().Where(c => !(c is Transform)).ToArray())
				foreach (var f in original_c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					object v = f.GetValue(original_c);
					if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					{
						var arr = (Array)a.Clone();
						for (int i = 0; i < arr.Length; i++) arr.SetValue(Remap(arr.GetValue(i)), i);
						v = arr;
					}
					else if (v is Array plain) v = plain.Clone();
					f.SetValue(map[original_c], Remap(v));
				}
			if (root.activeInHierarchy) Awaken(root);
			return root;
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ShowAchievementsUI();
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
