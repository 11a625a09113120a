// Stand-in for Unity 4's engine: the host-facing side (frames, input, GUI list, level loads, contacts, start afresh).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Call { public MonoBehaviour who; public string method; public float at, repeat; }
		internal class Routine { public MonoBehaviour who; public IEnumerator it; }
		public class Drawing
		{
			public string kind, text, style, texture; public Rect rect;
			public override string ToString() { return kind + " " + rect + (text != null ? " \"" + text + "\"" : "") + (style != null ? " style " + style : "") + (texture != null ? " tex " + texture : ""); }
		}

		internal static List<GameObject> Scene = new List<GameObject>();
		internal static List<Call> Invokes = new List<Call>();
		internal static List<Routine> Routines = new List<Routine>();
		internal static List<AsyncOperation> Loading = new List<AsyncOperation>();
		internal static Vector2? click;
		internal static string pendingLevel, level;
		internal static bool quit;
		static float fixedAccum;

		/// <summary>Host settings and readings.</summary>
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static string PrefsFile = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
		public static Dictionary<string, Object> Resources = new Dictionary<string, Object>();
		public static List<string> Levels = new List<string>();
		public static Func<string, bool> BuildLevel = n => false;
		public static List<Drawing> Drawn = new List<Drawing>();
		public static List<string> Reports = new List<string>();
		public static string Level { get { return level; } }
		public static bool Quitted { get { return quit; } }
		public static void Report(string line) { Reports.Add(line); }

		/// <summary>Starts afresh: no scene, no time, no input, prefs read again from the file.</summary>
		public static void Reset()
		{
			foreach (var g in Scene.ToList()) g.DestroyTree();
			Scene.Clear(); Invokes.Clear(); Routines.Clear(); Loading.Clear(); Drawn.Clear(); Reports.Clear(); Levels.Clear();
			Resources.Clear();
			pendingLevel = level = null; quit = false; click = null; fixedAccum = 0;
			Time.time = 0; Time.timeScale = 1; Time.fixedDeltaTime = 0.02f;
			Input.axes.Clear(); Input.touches.Clear(); Input.accel = Vector3.zero; EndInput();
			platform = RuntimePlatform.WindowsPlayer; Screen.width = 800; Screen.height = 480;
			GUI.skin = null; AudioListener.pause = false;
			PlayerPrefs.Forget();
		}

		/// <summary>The program ends: as Unity does, the prefs are saved.</summary>
		public static void Exit() { PlayerPrefs.Save(); }

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		/// <summary>Makes an object outside the scene, for a prefab.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		/// <summary>Replaces the scene with the level built by the host.</summary>
		public static bool Load(string name)
		{
			foreach (var g in Scene.ToList()) g.DestroyTree();
			Invokes.Clear(); Routines.Clear(); Loading.Clear();
			if (!Levels.Any(l => string.Equals(l, name, StringComparison.OrdinalIgnoreCase))) Levels.Add(name);
			level = Levels.First(l => string.Equals(l, name, StringComparison.OrdinalIgnoreCase));
			Report("load level " + name);
			building = true;
			bool ok;
			try { ok = BuildLevel(name); } finally { building = false; }
			foreach (var g in Scene.ToList()) g.Wake();
			if (!ok) Report("scene not served: " + name);
			return ok;
		}
		internal static bool building;

		// input for the next frame
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void PressKey(KeyCode key) { Input.keys.Add(key); }
		public static void PressButton(string name) { Input.buttons.Add(name); }
		public static void SetAcceleration(Vector3 a) { Input.accel = a; }
		public static void SetTouches(params Touch[] touches) { Input.touches.Clear(); Input.touches.AddRange(touches); }
		/// <summary>A tap at GUI coordinates (origin top left): GUI click, mouse down then up, one touch.</summary>
		public static void Click(float x, float y)
		{
			click = new Vector2(x, y);
			Input.mouse = new Vector3(x, Screen.height - y, 0);
			Input.down[0] = Input.held[0] = true;
			Input.touches.Add(new Touch { fingerId = 0, position = new Vector2(x, Screen.height - y), phase = TouchPhase.Began });
		}
		static void EndInput()
		{
			bool wasDown = Input.down[0] || click.HasValue;
			click = null; Input.keys.Clear(); Input.buttons.Clear();
			Input.down[0] = Input.held[0] = false; Input.up[0] = wasDown;
			Input.touches.RemoveAll(t => t.phase == TouchPhase.Began && t.fingerId == 0);
		}

		public static void ApplicationPause(bool paused) { foreach (var b in Behaviours()) Send(b, "OnApplicationPause", paused); }
		public static void ApplicationFocus() { foreach (var b in Behaviours()) Send(b, "OnApplicationFocus"); }

		/// <summary>Trigger enter or exit between two objects, sent to the scripts of both.</summary>
		public static void Trigger(GameObject a, GameObject b, bool enter)
		{
			string m = enter ? "OnTriggerEnter" : "OnTriggerExit";
			// A missing collider is added on either object, unlike Unity, which sends trigger
			// messages only between objects that already have colliders.
			var ca = a.GetComponent<Collider>() ?? a.AddComponent<BoxCollider>();
			var cb = b.GetComponent<Collider>() ?? b.AddComponent<BoxCollider>();
			foreach (var s in a.components.OfType<MonoBehaviour>().ToList()) Send(s, m, cb);
			foreach (var s in b.components.OfType<MonoBehaviour>().ToList()) Send(s, m, ca);
		}
		/// <summary>Collision ("Enter", "Stay" or "Exit") between two objects, sent to the scripts of both.</summary>
		public static void Collide(GameObject a, GameObject b, string stage, Vector3 relativeVelocity, Collider part = null)
		{
			var ca = part ?? a.GetComponent<Collider>() ?? a.AddComponent<BoxCollider>(); // part: which collider of a touched
			var cb = b.GetComponent<Collider>() ?? b.AddComponent<BoxCollider>();
			var toA = new Collision { gameObject = b, collider = cb, relativeVelocity = relativeVelocity, contacts = new[] { new ContactPoint { thisCollider = ca, otherCollider = cb } } };
			var toB = new Collision { gameObject = a, collider = ca, relativeVelocity = relativeVelocity, contacts = new[] { new ContactPoint { thisCollider = cb, otherCollider = ca } } };
			var wheel = ca as WheelCollider;
			// The wheel counts as touching only while the messages are sent, and it is cleared
			// right after, unlike Unity, where a wheel stays grounded as long as the physics
			// contact lasts.
			if (wheel != null) wheel.touching = stage != "Exit";
			foreach (var s in a.components.OfType<MonoBehaviour>().ToList()) Send(s, "OnCollision" + stage, toA);
			foreach (var s in b.components.OfType<MonoBehaviour>().ToList()) Send(s, "OnCollision" + stage, toB);
			if (wheel != null) wheel.touching = false;
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
		}
		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy; }

		public static void Run(float seconds, float frame = 0.02f) { for (float t = 0; t < seconds - 1e-4f; t += frame) Frame(frame); }

		/// <summary>One frame of the given real seconds.</summary>
		public static void Frame(float seconds = 0.02f)
		{
			foreach (var b in Behaviours()) if (!b.started && Live(b)) { b.started = true; Send(b, "Start"); }
			float dt = seconds * Time.timeScale;
			fixedAccum += dt;
			while (fixedAccum >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
			{
				fixedAccum -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (var b in Behaviours()) if (b.started && Live(b)) Send(b, "FixedUpdate");
				foreach (var r in Scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody>().ToList()) r.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = dt;
			Time.time += dt;
			foreach (var b in Behaviours()) if (b.started && Live(b)) Send(b, "Update");
			foreach (var c in Invokes.Where(c => c.at <= Time.time).ToList())
			{
				if (c.repeat > 0) c.at += c.repeat; else Invokes.Remove(c);
				if (c.who.destroyed || !c.who.gameObject.inScene) { Invokes.Remove(c); continue; }
				if (Method(c.who.GetType(), c.method, 0) == null) Report("Trying to Invoke method: " + c.who.GetType().Name + "." + c.method + " couldn't be called.");
				else Send(c.who, c.method);
			}
			foreach (var r in Routines.ToList()) if (r.who.destroyed || !r.who.gameObject.inScene || !Step(r)) Routines.Remove(r);
			foreach (var b in Behaviours()) if (b.started && Live(b)) Send(b, "LateUpdate");
			Drawn.Clear();
			foreach (var b in Behaviours()) if (b.started && Live(b)) Send(b, "OnGUI");
			EndInput();
			// A LoadLevelAsync that allows activation finishes at the end of the frame that
			// started it, unlike Unity, where loading takes time. A LoadLevel from the same frame
			// wins because pendingLevel is filled only when empty.
			foreach (var op in Loading.ToList()) if (op.allowSceneActivation) { op.isDone = true; Loading.Remove(op); pendingLevel ??= op.level; } // a LoadLevel of the frame comes first
			if (pendingLevel != null) { string n = pendingLevel; pendingLevel = null; Load(n); }
		}

		// steps a coroutine once its wait is over; false when it has ended
		internal static bool Step(Routine r)
		{
			var cur = r.it.Current;
			if (cur is WWW w) w.task.Wait(TimeSpan.FromSeconds(15));
			// Unlike Unity, a coroutine waiting on a WWW blocks the frame for up to 15 seconds
			// until the download ends, instead of resuming on a later frame.
			if (cur is AsyncOperation op && !op.isDone) return true;
			try { return r.it.MoveNext(); }
			catch (Exception e) { Report("exception " + e.GetBaseException().Message + " in coroutine of " + r.who.GetType().Name); return false; }
		}

		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static MethodInfo Method(Type t, string name, int args)
		{
			if (methods.TryGetValue((t, name, args), out var m)) return m;
			for (var k = t; k != null && m == null; k = k.BaseType)
				m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= args);
			return methods[(t, name, args)] = m;
		}

		internal static void Send(Component c, string message, params object[] args)
		{
			if (building || !(c is MonoBehaviour)) return;
			var m = Method(c.GetType(), message, args.Length);
			if (m == null) return;
			try
			{
				var r = m.Invoke(c, args.Take(m.GetParameters().Length).ToArray());
				if (r is IEnumerator it) ((MonoBehaviour)c).StartCoroutine(it);
			}
			catch (TargetInvocationException e) { Report("exception " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + c.GetType().Name + "." + message + " " + e.InnerException.StackTrace?.Split('\n').FirstOrDefault()?.Trim()); }
		}

		static Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
		internal static FieldInfo[] Fields(Type t)
		{
			if (fields.TryGetValue(t, out var f)) return f;
			var l = new List<FieldInfo>();
			for (var k = t; k != null && k != typeof(Component); k = k.BaseType) l.AddRange(k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
			return fields[t] = l.ToArray();
		}
	}
}
