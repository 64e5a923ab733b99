// Stand-in for the Unity 4 engine (UnityEngine): game objects and components, the player loop (scenes, Awake, OnEnable,
// Start, FixedUpdate, Update, Invoke, coroutines), input, ray hits, time, random, application, screen, HTTP (WWW) and
// Social. Nothing is drawn; the host drives it all through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public static class Engine
	{
		public static Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		public static Dictionary<Type, int> ExecutionOrder = new Dictionary<Type, int>();
		public static int LoadedLevel;
		public static int? PendingLevel;
		public static Action<string> Print = Console.WriteLine;
		public static bool QuitRequested;
		public static event Action Quitting;
		public static List<Touch> Touches = new List<Touch>();
		public static HashSet<KeyCode> KeysUp = new HashSet<KeyCode>();
		public static List<GameObject> Objects = new List<GameObject>();
		public static string SaveFolder = ".";
		public static SystemLanguage SystemLanguage = SystemLanguage.English;

		/// <summary>
		/// Every frame advances game time by exactly this step, so Time.deltaTime is always 0.02,
		/// whereas Unity reports the measured length of each frame.
		/// </summary>
		internal const float Step = 0.02f;
		internal static double Clock;   // game time as a double, so timers stay exact over long runs
		internal static bool Building;  // a scene builder is running: no Awake yet
		internal static List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
		internal static bool Dirty;
		internal static List<Pending> Invokes = new List<Pending>(), Routines = new List<Pending>();
		static MonoBehaviour[] ordered = new MonoBehaviour[0];
		static long frames;
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static readonly Dictionary<string, MonoBehaviour[]> receivers = new Dictionary<string, MonoBehaviour[]>();

		// A due Invoke (Method) or a suspended coroutine (Routine) of a behaviour.
		internal class Pending
		{
			public MonoBehaviour Owner;
			public string Method;
			public IEnumerator Routine;
			public double Due;
			public bool Dead;
		}

		public static void LoadLevel(int n)
		{
			foreach (MonoBehaviour b in Ordered())
				if (b.Live) Send(b, "OnDisable");
			foreach (GameObject o in Objects)
				o.Forget();
			Objects.Clear();
			Behaviours.Clear();
			Invokes.Clear();
			Routines.Clear();
			Dirty = true;
			LoadedLevel = n;
			Print("scene " + n);
			Building = true;
			Scenes[n]();
			Building = false;
			foreach (MonoBehaviour b in Ordered())
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) Wake(b);
		}

		public static void ApplyPendingLoad()
		{
			if (PendingLevel is int n)
			{
				PendingLevel = null;
				LoadLevel(n);
			}
		}

		public static void Frame()
		{
			frames++;
			Clock = frames * 0.02;
			foreach (MonoBehaviour b in Ordered())
				if (!b.started && b.Live)
				{
					b.started = true;
					Send(b, "Start");
				}
			// FixedUpdate runs exactly once per frame here, while Unity may run it zero, one or
			// several times in a frame to keep pace with real time.
			Pass("FixedUpdate");
			Pass("Update");
			foreach (Pending p in Invokes.Where(Due).OrderBy(p => p.Due).ToList())
				if (Invokes.Remove(p)) Send(p.Owner, p.Method);
			foreach (Pending p in Routines.Where(Due).ToList())
				Resume(p);
			Touches.Clear();
			KeysUp.Clear();
			ApplyPendingLoad();
		}

		public static void Run(float seconds)
		{
			for (long i = (long)Math.Round(seconds / 0.02); i > 0 && !QuitRequested; i--)
				Frame();
		}

		public static void Broadcast(string method, params object[] args)
		{
			foreach (MonoBehaviour b in Ordered())
				if (!b.destroyed && b.gameObject.activeInHierarchy) Send(b, method, args);
		}

		/// <summary>
		/// Only the Quitting event fires, and behaviours get no OnApplicationQuit message as they
		/// would in Unity. The current frame still finishes before Run stops looping.
		/// </summary>
		internal static void Quit()
		{
			QuitRequested = true;
			Quitting?.Invoke();
		}

		static bool Due(Pending p) { return p.Due <= Clock + 1e-4; }

		// FixedUpdate or Update on the started, live behaviours whose class has it.
		static void Pass(string message)
		{
			Ordered();
			if (!receivers.TryGetValue(message, out MonoBehaviour[] list))
				receivers[message] = list = ordered.Where(b => Find(b.GetType(), message).Length > 0).ToArray();
			foreach (MonoBehaviour b in list)
				if (b.started && b.Live) Send(b, message);
		}

		// Every behaviour of the scene in script execution order, ties in creation order.
		internal static MonoBehaviour[] Ordered()
		{
			if (Dirty)
			{
				ordered = Behaviours.OrderBy(b => ExecutionOrder.TryGetValue(b.GetType(), out int o) ? o : 0).ToArray();
				receivers.Clear();
				Dirty = false;
			}
			return ordered;
		}

		internal static void Wake(MonoBehaviour b)
		{
			b.awoken = true;
			Send(b, "Awake");
			if (b.Live) Send(b, "OnEnable");
		}

		// Objects that just became active in the hierarchy: first-time Awake, else OnEnable.
		internal static void Activated(HashSet<GameObject> objects)
		{
			foreach (MonoBehaviour b in Ordered())
				if (objects.Contains(b.gameObject) && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					if (!b.awoken) Wake(b);
					else if (b.enabled) Send(b, "OnEnable");
				}
		}

		internal static List<MonoBehaviour> ActiveIn(HashSet<GameObject> objects)
		{
			return Ordered().Where(b => objects.Contains(b.gameObject) && !b.destroyed && b.gameObject.activeInHierarchy).ToList();
		}

		// Behaviours whose object went inactive: their invokes and coroutines end, OnDisable.
		internal static void Deactivated(List<MonoBehaviour> list)
		{
			foreach (MonoBehaviour b in list)
			{
				Stop(b);
				if (b.awoken && b.enabled) Send(b, "OnDisable");
			}
		}

		internal static void Stop(MonoBehaviour b)
		{
			Invokes.RemoveAll(p => ReferenceEquals(p.Owner, b));
			foreach (Pending p in Routines)
				if (ReferenceEquals(p.Owner, b)) p.Dead = true;
			Routines.RemoveAll(p => p.Dead);
		}

		// Runs a coroutine to its next yield; a WWW is already done, so it goes on at once.
		internal static void Resume(Pending p)
		{
			do
				if (p.Dead || !p.Routine.MoveNext())
				{
					Routines.Remove(p);
					return;
				}
			while (p.Routine.Current is WWW);
			p.Due = Clock + (p.Routine.Current is WaitForSeconds w ? w.seconds : Step / 2);
		}

		// Calls a message method by name (any visibility, on the class or its bases); a one-parameter method gets
		// args[0] (or its default), a method returning IEnumerator runs as a coroutine. False when there is none.
		internal static bool Send(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo[] found = Find(b.GetType(), name);
			if (found.Length == 0) return false;
			MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == args.Length) ?? found[0];
			ParameterInfo[] ps = method.GetParameters();
			object[] a = ps.Length == 0 ? null : new[] { Arg(args.Length > 0 ? args[0] : null, ps[0].ParameterType) };
			if (method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, a, null) is IEnumerator routine) b.StartCoroutine(routine);
			return true;
		}

		static MethodInfo[] Find(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo[] found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1));
				methods[(type, name)] = found = list.ToArray();
			}
			return found;
		}

		static object Arg(object v, Type t)
		{
			if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			return t.IsInstanceOfType(v) ? v : Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
		}
	}

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		/// <summary>
		/// Takes effect at once and sends no OnDestroy message, unlike Unity, which destroys after
		/// the current update loop and calls OnDestroy.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject o)
			{
				HashSet<GameObject> all = o.Subtree();
				foreach (MonoBehaviour b in Engine.Ordered().Where(b => all.Contains(b.gameObject)))
				{
					Engine.Stop(b);
					if (b.Live) Engine.Send(b, "OnDisable");
				}
				o.transform.parent?.children.Remove(o.transform);
				foreach (GameObject x in all)
				{
					x.Forget();
					Engine.Objects.Remove(x);
				}
				Engine.Behaviours.RemoveAll(b => all.Contains(b.gameObject));
				Engine.Dirty = true;
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour b)
				{
					Engine.Stop(b);
					if (b.Live) Engine.Send(b, "OnDisable");
					Engine.Behaviours.Remove(b);
					Engine.Dirty = true;
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		// As in Unity, a destroyed object (Destroy, or its scene unloaded) equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool self = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			Engine.Objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (self == value) return;
			if (value)
			{
				self = true;
				if (!Engine.Building && activeInHierarchy) Engine.Activated(Subtree());
				return;
			}
			List<MonoBehaviour> was = Engine.ActiveIn(Subtree());
			self = false;
			Engine.Deactivated(was);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b)
			{
				Engine.Behaviours.Add(b);
				Engine.Dirty = true;
				if (!Engine.Building && activeInHierarchy) Engine.Wake(b);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return default(T);
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Send(b, methodName, value == null ? new object[0] : new[] { value });
			if (!received) Engine.Print("SendMessage " + methodName + " has no receiver");
		}

		/// <summary>
		/// Matches the whole name only, while Unity also accepts a path such as parent/child.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		internal HashSet<GameObject> Subtree(HashSet<GameObject> set = null)
		{
			set = set ?? new HashSet<GameObject>();
			set.Add(this);
			foreach (Transform t in transform.children)
				t.gameObject.Subtree(set);
			return set;
		}

		internal void Forget()
		{
			destroyed = true;
			foreach (Component c in components)
				c.destroyed = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour b && b.awoken && !destroyed && gameObject.activeInHierarchy)
					Engine.Send(b, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal bool Live { get { return awoken && enabled && !destroyed && gameObject.activeInHierarchy; } }

		public void Invoke(string methodName, float time)
		{
			Engine.Invokes.Add(new Engine.Pending { Owner = this, Method = methodName, Due = Engine.Clock + time });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.Invokes.RemoveAll(p => ReferenceEquals(p.Owner, this) && p.Method == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Pending p = new Engine.Pending { Owner = this, Routine = routine };
			Engine.Routines.Add(p);
			Engine.Resume(p);
			return new Coroutine();
		}
	}

	public sealed class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// position = parent's position + localPosition (no rotation or scale); a new parent keeps the world position.
	public class Transform : Component, IEnumerable
	{
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;

		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 world = position;
				up?.children.Remove(this);
				up = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			get { return up is null ? localPosition : up.position + localPosition; }
			set { localPosition = up is null ? value : value - up.position; }
		}

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class Camera : Behaviour
	{
		public float depth;
		// Screen and world share their x and y here.
		public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = new Vector3(position.x, position.y, 0) }; }
	}

	// The hit area: a box of this size centred on the object's position (zero: never hit).
	public class Collider : Behaviour
	{
		public Vector3 size;
	}

	public class Renderer : Behaviour
	{
		public int sortingOrder;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, time;
		double end = -1;
		public bool isPlaying { get { return Engine.Clock < end; } }
		/// <summary>
		/// The clip counts as playing for exactly its length from now, whatever pitch and time say.
		/// In Unity, pitch changes the play speed and time sets the start point.
		/// </summary>
		public void Play() { end = Engine.Clock + (clip is null ? 0 : clip.length); }
	}

	public class AnimationClip : Object { }

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		/// <summary>
		/// Does nothing here, while in Unity Play starts the default clip.
		/// </summary>
		public void Play() { }
		public void Stop() { }
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Both do nothing here, while Unity's Animator changes state.
		/// </summary>
		public void Play(string stateName) { }
		public void SetTrigger(string name) { }
	}

	public class ParticleEmitter : Behaviour
	{
		/// <summary>
		/// Emits nothing here, while in Unity it emits particles.
		/// </summary>
		public void Emit() { }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color yellow { get { return new Color(1, 0.92156863f, 0.015686275f); } }
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object o) { return o is Color c && c == this; }
		public override int GetHashCode() { return (r, g, b, a).GetHashCode(); }
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics
	{
		// The enabled collider of an active object whose box holds the ray's x and y; the last created wins.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			for (int i = Engine.Objects.Count - 1; i >= 0; i--)
			{
				GameObject o = Engine.Objects[i];
				Collider c = o.GetComponent<Collider>();
				if (c is null || !c.enabled || !o.activeInHierarchy) continue;
				Vector3 p = o.transform.position;
				if (Math.Abs(ray.origin.x - p.x) * 2 < c.size.x && Math.Abs(ray.origin.y - p.y) * 2 < c.size.y)
				{
					hitInfo = new RaycastHit { point = new Vector3(ray.origin.x, ray.origin.y, p.z), collider = c };
					return true;
				}
			}
			return false;
		}
	}

	public enum TouchPhase { Began }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key) { return Engine.KeysUp.Contains(key); }
		public static int touchCount { get { return Engine.Touches.Count; } }
		public static Touch GetTouch(int index) { return Engine.Touches[index]; }
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.Step; } }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0, so every run draws the same numbers, unlike Unity, whose starting seed
		/// varies between runs.
		/// </summary>
		static System.Random r = new System.Random(0);
		public static int seed { set { r = new System.Random(value); } }
		public static int Range(int min, int max) { return max > min ? r.Next(min, max) : min; }
		public static float Range(float min, float max) { return min + (max - min) * (float)(r.Next(int.MaxValue) / (double)(int.MaxValue - 1)); }
	}

	public static class Debug
	{
		public static bool Enabled;   // off: the host's output stays clean
		public static void Log(object message) { if (Enabled) Engine.Print("" + message); }
	}

	public enum SystemLanguage { English, Russian }

	public static class Application
	{
		public static void LoadLevel(int index) { Engine.PendingLevel = index; }
		public static void Quit() { Engine.Quit(); }
		/// <summary>
		/// Only prints the address, while Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("open URL: " + url); }
		public static SystemLanguage systemLanguage { get { return Engine.SystemLanguage; } }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size, unlike Unity, which reports the real resolution.
		/// </summary>
		public static int width = 1920, height = 1080;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public struct LayerMask
	{
		/// <summary>
		/// Only Default and EffectBless are known, so other names give -1 here. That includes
		/// Unity's built-in layers such as Water, for which Unity returns their number.
		/// </summary>
		static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "EffectBless", 8 } };
		public static int NameToLayer(string layerName) { return layers.TryGetValue(layerName, out int l) ? l : -1; }
	}

	// This machine's details; there is no graphics device here.
	public static class SystemInfo
	{
		/// <summary>
		/// Gives the processor architecture, not a device model as in Unity.
		/// </summary>
		public static string deviceModel { get { return RuntimeInformation.OSArchitecture.ToString(); } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string graphicsDeviceName { get { return "none"; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static string graphicsDeviceVersion { get { return "none"; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		/// <summary>
		/// Gives the memory available to the runtime's garbage collector in MB, not the machine's
		/// RAM that Unity reports.
		/// </summary>
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
	}

	// A real HTTP GET, done when created.
	public class WWW
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string text { get; } = "";
		public string error { get; }

		/// <summary>
		/// Blocks until the response arrives, while Unity's WWW downloads in the background and is
		/// polled or yielded on.
		/// </summary>
		public WWW(string url)
		{
			try
			{
				HttpResponseMessage r = http.GetAsync(url).GetAwaiter().GetResult();
				text = r.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}

	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}

	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new Local();
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }

		// Until a platform is activated: no service, nobody signed in, nothing reported.
		class Local : ISocialPlatform, ILocalUser
		{
			public ILocalUser localUser { get { return this; } }
			public bool authenticated { get { return false; } }
			public void Authenticate(Action<bool> callback) { callback(false); }
			public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }
			public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
			public void ShowAchievementsUI() { }
			public void ShowLeaderboardUI() { }
		}
	}
}
