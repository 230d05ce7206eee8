// Part of a plain stand-in for the Unity engine, written for this project's scripts: the frame loop and the driver's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// print(), Debug.Log and "scene NAME" go here.
		public static Action<string> Output = Console.WriteLine;
		// A script threw (Unity logs it and goes on). Unset: one line through Output.
		public static Action<Exception> Error;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static string SceneName { get; private set; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<BoxCollider> colliders = new List<BoxCollider>();
		internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
		internal static readonly List<Camera> cameras = new List<Camera>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static int deferDepth;
		static string pendingLoad;
		internal static int frame;
		internal static double timeNow;   // Time.time, kept in double so waits land on the right frame

		internal sealed class Invocation
		{
			public MonoBehaviour owner;
			public MethodInfo method;
			public double time;
			public int frame;
			public bool done;
		}

		public static IEnumerable<GameObject> Objects
		{
			get
			{
				for (int i = 0; i < objects.Count; i++)
					if (!objects[i].destroyed) yield return objects[i];
			}
		}

		public static void Reset()
		{
			DropAll();
			deferDepth = 0;
			SceneName = null;
			frame = 0;
			timeNow = 0;
			Time.timeScale = 1f;
			Time.deltaTime = 0.02f;
			Input.Clear();
			Screen.width = 1280;
			Screen.height = 720;
			Application.platform = RuntimePlatform.WindowsPlayer;
			Physics.ClearLayers();
			AudioListener.volume = 1f;
			GUI.matrix = Matrix4x4.identity;
		}

		public static void LoadScene(string name)
		{
			Action build;
			if (!Scenes.TryGetValue(name, out build)) throw new ArgumentException("No scene named '" + name + "'");
			DropAll();
			SceneName = name;
			Output("scene " + name);
			BeginDefer();
			try { build(); }
			finally { EndDefer(); }
		}

		public static void Frame()
		{
			frame++;
			// Each frame advances game time by exactly 0.02 seconds times Time.timeScale, unlike
			// Unity, whose frame time follows the real clock.
			double dt = 0.02 * Time.timeScale;
			Time.deltaTime = (float)dt;
			timeNow += dt;

			RunStarts();
			// FixedUpdate and one 0.02-second physics step run exactly once per frame while
			// timeScale is above zero. Unity instead runs as many fixed steps as the scaled
			// elapsed time holds, so at timeScale 0.5 it would step only every other frame.
			if (Time.timeScale > 0f)
			{
				RunEach(mb => mb.fixedUpdate);
				Physics.Step(0.02f);
			}
			// No LateUpdate pass follows here, unlike Unity, which calls each script's LateUpdate
			// after all Update calls.
			RunEach(mb => mb.update);
			StepCoroutines();
			StepInvokes();
			RunEach(mb => mb.onGUI);

			if (destroyQueue.Count > 0) DestroyQueued();
			if (pendingLoad != null)
			{
				string next = pendingLoad;
				pendingLoad = null;
				LoadScene(next);
			}
			Input.EndFrame();
		}

		// One per-frame message to each due script; scripts added meanwhile wait for the next frame.
		static void RunEach(Func<MonoBehaviour, Action> message)
		{
			int n = scripts.Count;
			for (int i = 0; i < n; i++)
			{
				MonoBehaviour mb = scripts[i];
				Action a = message(mb);
				if (a != null && Due(mb)) Run(a);
			}
		}

		static bool Due(MonoBehaviour mb) { return mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy; }

		static void Run(Action a)
		{
			try { a(); }
			catch (Exception e) { Report(e); }
		}

		// Start of every enabled script on an active object that has not started, until none is due.
		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				for (int i = 0; i < unstarted.Count; i++)
				{
					MonoBehaviour mb = unstarted[i];
					if (mb.destroyed) { unstarted.RemoveAt(i--); continue; }
					if (!mb.awake || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
					unstarted.RemoveAt(i--);
					mb.started = true;
					any = true;
					if (mb.info.start == null) continue;
					IEnumerator routine = Call(mb, mb.info.start, null, false) as IEnumerator;
					if (routine != null) mb.StartCoroutine(routine);
				}
			}
		}

		static void StepCoroutines()
		{
			for (int i = 0; i < coroutines.Count; i++)
			{
				Coroutine co = coroutines[i];
				if (co.done) continue;
				if (co.owner.destroyed) { co.done = true; continue; }
				if (co.frame > frame || timeNow + 1e-6 < co.time || co.waitFor != null && !co.waitFor.done) continue;
				Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// One step of a coroutine, up to its next yield, and what it waits for then.
		internal static void Step(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more) { co.done = true; return; }
			if (co.done) return;   // its object went inactive while it ran
			object y = co.routine.Current;
			co.frame = frame + 1;
			co.time = 0;
			WaitForSeconds w = y as WaitForSeconds;
			if (w != null) co.time = timeNow + w.seconds;
			co.waitFor = y as Coroutine;
		}

		static void StepInvokes()
		{
			if (invokes.Count == 0) return;
			for (int i = 0; i < invokes.Count; i++)
			{
				Invocation inv = invokes[i];
				if (inv.done) continue;
				if (inv.owner.destroyed) { inv.done = true; continue; }
				if (inv.frame >= frame || timeNow + 1e-6 < inv.time) continue;
				inv.done = true;
				Call(inv.owner, inv.method, null, false);
			}
			invokes.RemoveAll(v => v.done);
		}

		// Calls a script's method found by reflection; a throw is reported, as Unity logs it.
		internal static object Call(MonoBehaviour mb, MethodInfo m, object arg, bool hasArg)
		{
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object[] args = null;
				if (ps.Length == 1)
				{
					Type pt = ps[0].ParameterType;
					if (!hasArg) arg = pt.IsValueType ? Activator.CreateInstance(pt) : null;
					else if (arg != null && !pt.IsInstanceOfType(arg) && arg is IConvertible)
						arg = Convert.ChangeType(arg, pt, CultureInfo.InvariantCulture);
					args = new object[] { arg };
				}
				return m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e) { Report(e); return null; }
		}

		internal static void Report(Exception e)
		{
			if (Error != null) { Error(e); return; }
			Output(e.GetType().Name + ": " + e.Message + Where(e));
		}

		// " (at Script.Method)" for the innermost frame outside this engine.
		static string Where(Exception e)
		{
			System.Diagnostics.StackFrame[] frames = new System.Diagnostics.StackTrace(e, false).GetFrames();
			foreach (System.Diagnostics.StackFrame f in frames)
			{
				MethodBase m = f.GetMethod();
				Type t = m == null ? null : m.DeclaringType;
				if (t == null || t.Assembly == typeof(Engine).Assembly) continue;
				string method = m.Name;
				if (t.Name.StartsWith("<") && t.DeclaringType != null)   // coroutine or lambda body
				{
					method = t.Name.Substring(1, Math.Max(0, t.Name.IndexOf('>') - 1));
					t = t.DeclaringType;
				}
				return " (at " + t.Name + "." + method + ")";
			}
			return "";
		}

		// ---- objects coming and going -----------------------------------------------------

		internal static void BeginDefer() { deferDepth++; }

		internal static void EndDefer()
		{
			if (--deferDepth > 0) return;
			deferDepth = 0;
			MonoBehaviour[] woken = pendingAwake.ToArray();
			pendingAwake.Clear();
			foreach (MonoBehaviour mb in woken)
				if (!mb.destroyed && !mb.awake && mb.gameObject.activeInHierarchy) Wake(mb);
		}

		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				ScriptInfo info = mb.info = ScriptInfo.Of(mb.GetType());
				mb.update = info.Bind(info.update, mb);
				mb.fixedUpdate = info.Bind(info.fixedUpdate, mb);
				mb.onGUI = info.Bind(info.onGUI, mb);
				scripts.Add(mb);
				unstarted.Add(mb);
				if (deferDepth > 0) pendingAwake.Add(mb);
				else if (mb.gameObject.activeInHierarchy) Wake(mb);
			}
			else if (c is BoxCollider) colliders.Add((BoxCollider)c);
			else if (c is Rigidbody) bodies.Add((Rigidbody)c);
			else if (c is Camera) cameras.Add((Camera)c);
		}

		static void Wake(MonoBehaviour mb)
		{
			mb.awake = true;
			if (mb.info.awake != null) Call(mb, mb.info.awake, null, false);
		}

		// The object became active in the hierarchy: scripts never woken wake now.
		internal static void Activated(GameObject go)
		{
			if (deferDepth > 0 || go.destroyed) return;
			List<Component> cs = go.components;
			for (int i = 0; i < cs.Count && go.activeInHierarchy; i++)
			{
				MonoBehaviour mb = cs[i] as MonoBehaviour;
				if (mb != null && !mb.awake && !mb.destroyed) Wake(mb);
			}
			List<Transform> kids = go.transform.children;
			for (int i = 0; i < kids.Count; i++)
				if (kids[i].gameObject.activeSelf) Activated(kids[i].gameObject);
		}

		// Something went inactive: coroutines of scripts on inactive objects end.
		internal static void Deactivated()
		{
			for (int i = 0; i < coroutines.Count; i++)
			{
				Coroutine co = coroutines[i];
				if (!co.done && (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)) co.done = true;
			}
		}

		internal static void QueueDestroy(Object o) { destroyQueue.Add(o); }

		static void DestroyQueued()
		{
			Object[] queued = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object o in queued)
			{
				GameObject go = o as GameObject;
				if (go != null) DestroyTree(go);
				else if (!o.destroyed)
				{
					Component c = (Component)o;
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			Compact();
		}

		static void DestroyTree(GameObject go)
		{
			if (go.destroyed) return;
			List<Transform> kids = go.transform.children;
			for (int i = kids.Count - 1; i >= 0; i--) DestroyTree(kids[i].gameObject);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
		}

		static readonly Predicate<Object> gone = o => o.destroyed;

		static void Compact()
		{
			objects.RemoveAll(gone);
			scripts.RemoveAll(gone);
			unstarted.RemoveAll(gone);
			colliders.RemoveAll(gone);
			bodies.RemoveAll(gone);
			cameras.RemoveAll(gone);
			Deactivated();
		}

		// Every object goes at once, without messages.
		static void DropAll()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			scripts.Clear();
			unstarted.Clear();
			colliders.Clear();
			bodies.Clear();
			cameras.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingAwake.Clear();
			destroyQueue.Clear();
			pendingLoad = null;
			Physics.ClearContacts();
		}

		internal static void LoadLevel(string name) { pendingLoad = name; }
	}

	// The messages a script type answers, found once by reflection (private or public, own or inherited).
	internal sealed class ScriptInfo
	{
		static readonly Dictionary<Type, ScriptInfo> known = new Dictionary<Type, ScriptInfo>();
		readonly Type type;
		readonly Dictionary<string, MethodInfo> byName = new Dictionary<string, MethodInfo>();
		/// <summary>
		/// Only these seven messages are cached. Unity also sends OnEnable, OnDisable, OnDestroy,
		/// LateUpdate and trigger and collision stay and exit messages, which this table does not
		/// hold.
		/// </summary>
		internal readonly MethodInfo awake, start, update, fixedUpdate, onGUI, onTriggerEnter, onCollisionEnter;

		internal static ScriptInfo Of(Type t)
		{
			ScriptInfo info;
			if (!known.TryGetValue(t, out info)) known[t] = info = new ScriptInfo(t);
			return info;
		}

		ScriptInfo(Type t)
		{
			type = t;
			awake = Method("Awake");
			start = Method("Start");
			update = Method("Update");
			fixedUpdate = Method("FixedUpdate");
			onGUI = Method("OnGUI");
			onTriggerEnter = Method("OnTriggerEnter");
			onCollisionEnter = Method("OnCollisionEnter");
		}

		internal MethodInfo Method(string name)
		{
			MethodInfo m;
			if (byName.TryGetValue(name, out m)) return m;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo c in t.GetMethods(flags))
					if (c.Name == name && c.GetParameters().Length <= 1 && !c.IsGenericMethodDefinition) { m = c; break; }
			byName[name] = m;
			return m;
		}

		// A per-frame message bound to one script, or null when the type has none.
		internal Action Bind(MethodInfo m, MonoBehaviour mb)
		{
			if (m == null || m.ReturnType != typeof(void) || m.GetParameters().Length != 0) return null;
			return (Action)m.CreateDelegate(typeof(Action), mb);
		}
	}
}
