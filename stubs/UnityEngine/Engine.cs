// Stand-in for Unity's player loop, for the host (example/) to drive: loads levels, runs frames at
// 50 a second (Main and Start, FixedUpdate and a physics step, Update, coroutines, OnGUI, then Destroy
// and LoadLevel), delivers messages and trigger events, and prints what the scripts print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Frame is the only driver: the host calls LoadLevel once and then Frame again and again, with
	/// Click or ClickAt between frames for input. Script methods are found by name through
	/// reflection, cached per type and name in Methods. Invoke runs them, turns a returned
	/// IEnumerator into a coroutine, and prints any exception instead of letting it escape. Queued
	/// destroys and a pending level are applied only at the end of Frame.
	/// </summary>
	public static class Engine
	{
		public const float frameTime = 0.02f;
		/// Every object of the loaded level, active or not; prefabs are left out.
		public static List<GameObject> objects = new List<GameObject>();
		/// Builds level n; the host sets it.
		public static Action<int> levelBuilder;
		/// Where every printed line goes.
		public static Action<string> output = Console.WriteLine;

		internal static List<Object> destroyQueue = new List<Object>();
		internal static int pendingLevel = -1;
		static int frameCount;
		internal static Vector2? pendingClick;
		static List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();

		public static void Print(object message) { output(Convert.ToString(message, CultureInfo.InvariantCulture)); }

		/// Takes a GameObject and its children out of the scene, so that it is a prefab.
		public static GameObject Prefab(GameObject go)
		{
			List<GameObject> tree = new List<GameObject>();
			go.transform.Collect(tree);
			foreach (GameObject g in tree) objects.Remove(g);
			return go;
		}

		/// Unloads the level and builds level n.
		public static void LoadLevel(int level)
		{
			foreach (GameObject go in objects.ToArray()) MarkDestroyed(go);
			coroutines.Clear();
			touching.Clear();
			destroyQueue.Clear();
			Application.loadedLevel = level;
			Print("Loaded level " + level);
			levelBuilder(level);
		}

		public static void Click(GameObject go) { Send(new List<GameObject> { go }, "OnMouseUp", null, false, SendMessageOptions.DontRequireReceiver); }

		public static void ClickAt(float x, float y) { pendingClick = new Vector2(x, y); }

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NextFrame();
			List<MonoBehaviour> live = Behaviours();
			// Only Main and Start run on a script's first frame; Awake and OnEnable are never
			// called here, unlike Unity.
			foreach (MonoBehaviour b in live)
				if (!b.started)
				{
					b.started = true;
					Call(b, "Main");
					Call(b, "Start");
				}
			// FixedUpdate and the physics step run at most once a frame, and not at all while
			// timeScale is 0, rather than at Unity's fixed rate, which can repeat them within one
			// frame.
			if (Time.timeScale > 0)
			{
				foreach (MonoBehaviour b in live) Call(b, "FixedUpdate");
				Physics.Step(touching);
			}
			foreach (MonoBehaviour b in Behaviours()) if (b.started) Call(b, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (Time.time >= c.resumeAt && c.frame != frameCount) Step(c);
			GUI.Begin();
			foreach (MonoBehaviour b in Behaviours()) if (b.started) Call(b, "OnGUI");
			GUI.End();
			pendingClick = null;
			foreach (GameObject go in objects)
			{
				CharacterController cc = go.GetComponent<CharacterController>();
				if (cc != null) cc.moved = Vector3.zero;
			}
			foreach (Object o in destroyQueue.ToArray())
			{
				if (o is GameObject)
				{
					MarkDestroyed((GameObject)o);
					((GameObject)o).transform.SetParent(null);
				}
				else if (o is Component) { ((Component)o).destroyed = true; ((Component)o).gameObject.components.Remove((Component)o); }
				else o.destroyed = true;
			}
			destroyQueue.Clear();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadLevel(level);
			}
		}

		static void MarkDestroyed(GameObject go)
		{
			List<GameObject> tree = new List<GameObject>();
			go.transform.Collect(tree);
			foreach (GameObject g in tree)
			{
				g.destroyed = true;
				objects.Remove(g);
				foreach (Component c in g.components) c.destroyed = true;
			}
		}

		/// The enabled scripts of the active objects.
		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && !c.destroyed) list.Add((MonoBehaviour)c);
			return list;
		}

		static void Call(MonoBehaviour b, string name)
		{
			if (b.destroyed) return;
			foreach (MethodInfo m in Methods(b.GetType(), name))
				if (m.GetParameters().Length == 0) { Invoke(b, m, null); return; }
		}

		/// A script's methods of that name, public or not, its own and its script bases'.
		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo[] found;
			if (methodCache.TryGetValue(key, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && m.GetBaseDefinition() == m) list.Add(m);
			methodCache[key] = found = list.ToArray();
			return found;
		}

		/// SendMessage: calls the named method on every script of the objects, with the value
		/// converted to its parameter, or with none; an IEnumerator it returns runs as a coroutine.
		internal static void Send(List<GameObject> targets, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject go in targets)
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || b.destroyed) continue;
					MethodInfo chosen = null;
					foreach (MethodInfo m in Methods(b.GetType(), name))
						if (m.GetParameters().Length == 1 && hasValue) { chosen = m; break; }
						else if (m.GetParameters().Length == 0 && chosen == null) chosen = m;
					if (chosen == null) continue;
					received = true;
					object[] args = null;
					if (chosen.GetParameters().Length == 1) args = new object[] { ConvertArg(value, chosen.GetParameters()[0].ParameterType) };
					Invoke(b, chosen, args);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Print("SendMessage " + name + " has no receiver!");
		}

		static object ConvertArg(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (value is float || value is double) { double d = System.Convert.ToDouble(value); if (type == typeof(int)) return (int)d; }
			return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		static void Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try
			{
				object result = m.Invoke(b, args);
				if (result is IEnumerator) StartCoroutine(b, (IEnumerator)result);
			}
			catch (TargetInvocationException e) { Report(e.InnerException, b, m.Name); }
			catch (Exception e) { Report(e, b, m.Name); }
		}

		static void Report(Exception e, MonoBehaviour b, string where)
		{
			Print(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + where + " on " + b.name + ")");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			coroutines.Add(c);
			Step(c);
			return c;
		}

		/// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds waits in scaled time.
		static void Step(Coroutine c)
		{
			try
			{
				c.frame = frameCount;
				if (!c.routine.MoveNext()) { coroutines.Remove(c); return; }
				WaitForSeconds wait = c.routine.Current as WaitForSeconds;
				c.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
			}
			catch (Exception e)
			{
				coroutines.Remove(c);
				Report(e, c.owner, "coroutine");
			}
		}
	}

	/// Overlaps of colliders and the trigger events they give, once a physics step.
	static class Physics
	{
		/// <summary>
		/// Only trigger messages come out of this step: bodies pass through solid colliders and no
		/// OnCollision message is sent, unlike Unity.
		/// </summary>
		internal static void Step(HashSet<Tuple<Collider, Collider>> touching)
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body != null && !body.isKinematic)
				{
					if (body.useGravity) body.velocity = body.velocity + new Vector3(0, -9.81f * Time.deltaTime, 0);
					go.transform.position = go.transform.position + body.velocity * Time.deltaTime;
				}
				foreach (Component c in go.components)
					if (c is Collider && ((Collider)c).enabled) colliders.Add((Collider)c);
			}
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !(HasBody(a) || HasBody(b)) || !a.Overlaps(b)) continue;
					now.Add(Tuple.Create(a, b));
				}
			foreach (Tuple<Collider, Collider> pair in now)
				Send(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (Tuple<Collider, Collider> pair in touching)
				if (!now.Contains(pair) && !pair.Item1.destroyed && !pair.Item2.destroyed) Send(pair, "OnTriggerExit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Send(Tuple<Collider, Collider> pair, string message)
		{
			pair.Item1.gameObject.SendMessage(message, pair.Item2, SendMessageOptions.DontRequireReceiver);
			pair.Item2.gameObject.SendMessage(message, pair.Item1, SendMessageOptions.DontRequireReceiver);
		}

		static bool HasBody(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t.gameObject.GetComponent<Rigidbody>() != null || t.gameObject.GetComponent<CharacterController>() != null) return true;
			return false;
		}
	}
}
