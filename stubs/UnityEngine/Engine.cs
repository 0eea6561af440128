// Stand-in for the game engine's player loop: scene objects, lifecycle messages, frames,
// coroutines, invokes, deferred destroys and scene loads. The host drives it through Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly List<GameObject> loaded = new List<GameObject>();
		internal static bool loading;
		static string pendingLevel;
		static bool pendingAdditive;
		static DateTime lastFrame = DateTime.MinValue;

		/// <summary>The host builds the named scene; false when it knows no such scene.</summary>
		public static Func<string, bool> SceneBuilder;
		public static string loadedLevelName = "";
		public static bool quitRequested;
		public static int frameCount;

		class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public float time;
			public float repeat;
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			if (loading) loaded.Add(go);
		}

		public static IEnumerable<GameObject> Objects()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && !go.prefab) yield return go;
		}

		/// <summary>Takes an object and its children out of the scene, to be copied by Instantiate.</summary>
		public static void MakePrefab(GameObject go)
		{
			go.prefab = true;
			foreach (Transform child in go.transform) MakePrefab(child.gameObject);
		}

		/// <summary>Clears every object, coroutine and invoke, as a fresh start of the player.</summary>
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			loaded.Clear();
			pendingLevel = null;
			quitRequested = false;
			loading = false;
			lastFrame = DateTime.MinValue;
			Time.time = 0f;
			Time.timeScale = 1f;
			Time.deltaTime = 0f;
			frameCount = 0;
		}

		// Messages ---------------------------------------------------------------------------

		static MethodInfo Find(Type type, string name, int args)
		{
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					int count = m.GetParameters().Length;
					if (count == args || (count == 0 && args == 1)) { found = m; if (count == args) break; }
				}
			}
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a message on a component; an exception is printed and the frame goes on.</summary>
		internal static bool Call(Component c, string name, object[] args)
		{
			MethodInfo m = Find(c.GetType(), name, args.Length);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
				if (result is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + c.GetType().Name + "." + name + "\n" + e.InnerException.StackTrace);
			}
			return true;
		}

		/// <summary>Sends a message to every behaviour in the scene (application pause, resume and quit).</summary>
		public static void Broadcast(string name, params object[] args)
		{
			foreach (GameObject go in Objects())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed) Call(c, name, args);
		}

		// Lifecycle --------------------------------------------------------------------------

		internal static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			if (!go.awoken)
			{
				go.awoken = true;
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.awakeDone) { mb.awakeDone = true; Call(mb, "Awake", new object[0]); }
				}
			}
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				if (!mb.awakeDone) { mb.awakeDone = true; Call(mb, "Awake", new object[0]); }
				if (mb.isEnabled && go.activeInHierarchy) Call(mb, "OnEnable", new object[0]);
			}
			foreach (Transform child in go.transform) Activate(child.gameObject);
		}

		internal static void ActivateComponent(Component c)
		{
			c.gameObject.awoken = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			mb.awakeDone = true;
			Call(mb, "Awake", new object[0]);
			if (mb.isEnabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable", new object[0]);
		}

		internal static void Deactivated(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				if (mb.isEnabled && mb.awakeDone) Call(mb, "OnDisable", new object[0]);
				mb.StopAllCoroutines();
			}
			foreach (Transform child in go.transform)
				if (child.gameObject.active) Deactivated(child.gameObject);
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c, go.activeInHierarchy);
				if (go.transform.parentLink != null) go.transform.parentLink.childList.Remove(go.transform);
				go.destroyed = true;
				objects.Remove(go);
				return;
			}
			Component comp = (Component)obj;
			DestroyComponent(comp, comp.gameObject.activeInHierarchy);
			comp.gameObject.components.Remove(comp);
		}

		static void DestroyComponent(Component c, bool active)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (active && mb.isEnabled && mb.awakeDone) Call(mb, "OnDisable", new object[0]);
				mb.StopAllCoroutines();
				CancelInvoke(mb, null);
				if (mb.awakeDone) Call(mb, "OnDestroy", new object[0]);
			}
			c.destroyed = true;
		}

		// Coroutines and invokes -------------------------------------------------------------

		internal static void Step(Coroutine co)
		{
			co.waitingFor = null;
			co.endOfFrame = false;
			co.stepFrame = frameCount;
			while (!co.done && co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogError(e.GetType().Name + ": " + e.Message + " in coroutine of " + co.owner.GetType().Name + "\n" + e.StackTrace);
					co.done = true;
					break;
				}
				if (!more) { co.stack.Pop(); continue; }
				object current = top.Current;
				if (current is WaitForSeconds) { co.waitUntil = Time.time + ((WaitForSeconds)current).seconds; return; }
				if (current is WaitForEndOfFrame) { co.endOfFrame = true; return; }
				if (current is IEnumerator) { co.stack.Push((IEnumerator)current); continue; }
				if (current is Coroutine) { co.waitingFor = (Coroutine)current; return; }
				co.waitUntil = Time.time;
				return;
			}
			co.done = true;
		}

		static bool Live(MonoBehaviour mb)
		{
			return mb && mb.gameObject.activeInHierarchy;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (!Live(co.owner)) { co.done = true; continue; }
				if (co.endOfFrame != endOfFrame) continue;
				if (co.waitingFor != null && !co.waitingFor.done) continue;
				if (!endOfFrame && co.waitingFor == null && Time.time < co.waitUntil) continue;
				if (!endOfFrame && co.stepFrame == frameCount) continue;
				Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry entry in invokes.ToArray())
			{
				if (!entry.owner) { invokes.Remove(entry); continue; }
				if (Time.time < entry.time) continue;
				if (entry.repeat > 0f) entry.time += entry.repeat;
				else invokes.Remove(entry);
				if (!Call(entry.owner, entry.method, new object[0]))
					Debug.LogError("Trying to Invoke method: " + entry.owner.GetType().Name + "." + entry.method + " couldn't be called.");
			}
		}

		// Frames and scenes ------------------------------------------------------------------

		internal static void RequestLoad(string name, bool additive)
		{
			pendingLevel = name;
			pendingAdditive = additive;
		}

		/// <summary>Builds a scene now: every object made while the builder runs is awoken after it.</summary>
		public static void BuildScene(string name, bool additive)
		{
			if (!additive)
			{
				foreach (GameObject go in objects.ToArray())
					if (!go.destroyed && !go.transform.root.gameObject.kept && go.transform.parentLink == null) DestroyNow(go);
				// Objects marked by MakePrefab are destroyed by every non-additive load, so a kept
				// object still holding one finds it destroyed afterwards, while the engine's
				// prefab assets outlive scene loads.
				foreach (GameObject go in objects.ToArray())
					if (go.prefab && go.transform.parentLink == null) DestroyNow(go);
				loadedLevelName = name;
			}
			Console.WriteLine("[scene] " + name);
			loading = true;
			bool known;
			try { known = SceneBuilder != null && SceneBuilder(name); }
			finally { loading = false; }
			if (!known) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			GameObject[] made = loaded.ToArray();
			loaded.Clear();
			foreach (GameObject go in made)
				if (go.transform.parentLink == null) Activate(go);
		}

		/// <summary>Runs one frame: start, physics, update, invokes, coroutines, late update, destroys, loads.</summary>
		public static void Frame()
		{
			DateTime now = DateTime.Now;
			float real = lastFrame == DateTime.MinValue ? 0.02f : (float)(now - lastFrame).TotalSeconds;
			lastFrame = now;
			if (real > 0.333f) real = 0.333f;
			Time.deltaTime = real * Time.timeScale;
			Time.time += Time.deltaTime;
			frameCount++;

			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in Objects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.isEnabled && !mb.destroyed) live.Add(mb);
				}
			}
			foreach (MonoBehaviour mb in live)
				if (!mb.started && Live(mb) && mb.isEnabled) { mb.started = true; Call(mb, "Start", new object[0]); }
			// Physics advances once per frame by that frame's own deltaTime, whereas the engine
			// steps it at a fixed interval, zero or more times in a frame.
			Physics.Step(Time.deltaTime);
			foreach (MonoBehaviour mb in live)
				if (mb.started && Live(mb) && mb.isEnabled) Call(mb, "Update", new object[0]);
			RunInvokes();
			RunCoroutines(false);
			foreach (MonoBehaviour mb in live)
				if (mb.started && Live(mb) && mb.isEnabled) Call(mb, "LateUpdate", new object[0]);
			RunCoroutines(true);
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
			Input.EndFrame();
			if (pendingLevel != null)
			{
				string name = pendingLevel;
				pendingLevel = null;
				BuildScene(name, pendingAdditive);
			}
		}
	}
}
