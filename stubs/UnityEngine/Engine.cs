// Part of the engine stand-in: the engine's internal state and player loop (objects, messages, activation, frames, scenes, destruction).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal sealed class InvokeEntry
		{
			internal MonoBehaviour owner;
			// An animation event: the method is sent as a message to the animator's object.
			internal Animator animator;
			internal string method;
			internal float time;
			internal bool cancelled;
		}

		internal sealed class Method
		{
			internal MethodInfo info;
			internal int args;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
		internal static readonly List<Camera> cameras = new List<Camera>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static readonly List<string> sceneNames = new List<string>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly Dictionary<Type, Dictionary<string, Method[]>> s_Methods = new Dictionary<Type, Dictionary<string, Method[]>>();

		// Awake runs at once only inside the player loop and outside a scene builder; otherwise it waits for Flush.
		internal static int playDepth;
		internal static bool building;
		static bool s_NeedFlush;
		internal static string pendingLevel;
		internal static string loadedLevelName = string.Empty;
		internal static int loadedLevel;
		static float s_FixedAccumulator;

		static bool AwakeNow { get { return playDepth > 0 && !building; } }

		internal static bool InScene(GameObject go)
		{
			return !go.m_Destroyed && !go.m_IsPrefab;
		}

		internal static bool Live(Component c)
		{
			return !c.m_Destroyed && c.m_GameObject != null && InScene(c.m_GameObject) && c.m_GameObject.activeInHierarchy;
		}

		// ---- reflection and messages ----

		// The 0- and 1-parameter instance methods of that name, looked up through the script's base classes.
		internal static Method[] Methods(Type type, string name)
		{
			Dictionary<string, Method[]> byName;
			if (!s_Methods.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, Method[]>();
				s_Methods[type] = byName;
			}
			Method[] found;
			if (byName.TryGetValue(name, out found))
			{
				return found;
			}
			Method m0 = null, m1 = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (mi.Name != name || mi.IsGenericMethodDefinition)
					{
						continue;
					}
					int n = mi.GetParameters().Length;
					if (n == 0 && m0 == null)
					{
						m0 = new Method { info = mi, args = 0 };
					}
					else if (n == 1 && m1 == null)
					{
						m1 = new Method { info = mi, args = 1 };
					}
				}
			}
			found = new[] { m0, m1 };
			byName[name] = found;
			return found;
		}

		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			Method[] m = Methods(type, name);
			Method pick = m[args > 0 ? 1 : 0] ?? m[args > 0 ? 0 : 1];
			return pick == null ? null : pick.info;
		}

		static void Call(MonoBehaviour b, Method m, object arg)
		{
			try
			{
				object r = m.info.Invoke(b, m.args == 0 ? null : new[] { arg });
				IEnumerator e = r as IEnumerator;
				// Any message that returns an IEnumerator is started as a coroutine, including
				// Update; Unity starts one only for messages such as Start, and rejects an Update
				// coroutine with a script error.
				if (e != null && b.m_GameObject.activeInHierarchy)
				{
					Coroutine.Start(b, e, null);
				}
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogException(ex.InnerException ?? ex);
			}
			catch (ArgumentException ex)
			{
				Debug.LogError("Failed to call function " + m.info.Name + " of class " + b.GetType().Name + ": " + ex.Message);
			}
		}

		// Calls a message the engine sends (Awake, Update, OnCollisionEnter, ...) if the script has it.
		internal static bool CallMessage(MonoBehaviour b, string name, object arg)
		{
			Method[] m = Methods(b.GetType(), name);
			Method pick = arg != null ? (m[1] ?? m[0]) : (m[0] ?? m[1]);
			if (pick == null)
			{
				return false;
			}
			Call(b, pick, arg);
			return true;
		}

		// SendMessage to one object: every script on it that has the method.
		internal static bool Deliver(GameObject go, string name, object arg)
		{
			bool any = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.m_Destroyed)
				{
					any |= CallMessage(b, name, arg);
				}
			}
			return any;
		}

		// ---- registration and activation ----

		internal static void Register(Component c)
		{
			if (c is MonoBehaviour)
			{
				behaviours.Add((MonoBehaviour)c);
			}
			else if (c is Collider)
			{
				colliders.Add((Collider)c);
			}
			else if (c is Rigidbody)
			{
				bodies.Add((Rigidbody)c);
			}
			else if (c is Camera)
			{
				cameras.Add((Camera)c);
			}
		}

		internal static void Added(Component c)
		{
			Register(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && InScene(c.m_GameObject) && c.m_GameObject.activeInHierarchy)
			{
				Awaken(b);
			}
			else if (InScene(c.m_GameObject) && c.m_GameObject.activeInHierarchy)
			{
				c.EngineAwake();
			}
		}

		static void Awaken(MonoBehaviour b)
		{
			if (!b.m_Awoken)
			{
				// Outside the player loop, or while a scene builder runs, both Awake and OnEnable
				// wait for Flush; Unity calls them before Instantiate or AddComponent returns.
				if (!AwakeNow)
				{
					s_NeedFlush = true;
					return;
				}
				b.m_Awoken = true;
				CallMessage(b, "Awake", null);
			}
			if (b.m_Enabled && !b.m_EnableSent && !b.m_Destroyed && b.m_GameObject.activeInHierarchy)
			{
				b.m_EnableSent = true;
				CallMessage(b, "OnEnable", null);
			}
		}

		internal static void CollectHierarchy(GameObject go, List<GameObject> list, bool includeInactive)
		{
			if (!includeInactive && !go.m_ActiveSelf)
			{
				return;
			}
			list.Add(go);
			foreach (Transform c in go.transform.m_Children.ToArray())
			{
				CollectHierarchy(c.m_GameObject, list, includeInactive);
			}
		}

		// go has just become active in the hierarchy.
		internal static void Activated(GameObject go)
		{
			if (!InScene(go))
			{
				return;
			}
			List<GameObject> list = new List<GameObject>();
			CollectHierarchy(go, list, false);
			foreach (GameObject o in list)
			{
				foreach (Component c in o.m_Components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && !b.m_Destroyed && o.activeInHierarchy)
					{
						Awaken(b);
					}
					else if (b == null && o.activeInHierarchy)
					{
						c.EngineAwake();
					}
				}
			}
		}

		// The objects of the list have just stopped being active in the hierarchy.
		internal static void Deactivated(List<GameObject> list)
		{
			foreach (GameObject o in list)
			{
				foreach (Component c in o.m_Components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null)
					{
						continue;
					}
					if (b.m_EnableSent)
					{
						b.m_EnableSent = false;
						CallMessage(b, "OnDisable", null);
					}
					StopCoroutines(b);
				}
			}
		}

		// Awakens, in creation order, what was created or activated while Awake had to wait.
		internal static bool Flush()
		{
			if (!s_NeedFlush)
			{
				return false;
			}
			s_NeedFlush = false;
			playDepth++;
			try
			{
				foreach (GameObject go in objects.ToArray())
				{
					if (!InScene(go) || !go.activeInHierarchy)
					{
						continue;
					}
					foreach (Component c in go.m_Components.ToArray())
					{
						MonoBehaviour b = c as MonoBehaviour;
						if (b != null && !b.m_Destroyed && !b.m_Awoken && go.activeInHierarchy)
						{
							Awaken(b);
						}
						else if (b == null)
						{
							c.EngineAwake();
						}
					}
				}
			}
			finally
			{
				playDepth--;
			}
			return true;
		}

		internal static void MarkPrefab(GameObject go, bool value)
		{
			List<GameObject> list = new List<GameObject>();
			CollectHierarchy(go, list, true);
			foreach (GameObject o in list)
			{
				o.m_IsPrefab = value;
			}
		}

		// ---- finding ----

		internal static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}
			bool rooted = name[0] == '/';
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in objects)
			{
				if (!InScene(go) || go.name != parts[parts.Length - 1] || !go.activeInHierarchy)
				{
					continue;
				}
				Transform t = go.transform.m_Parent;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--)
				{
					ok = t != null && t.m_GameObject.name == parts[i];
					t = t == null ? null : t.m_Parent;
				}
				if (ok && (!rooted || t == null))
				{
					return go;
				}
			}
			return null;
		}

		internal static IEnumerable<Object> FindSceneObjects(Type type, bool first)
		{
			bool wantObject = type.IsAssignableFrom(typeof(GameObject));
			foreach (GameObject go in objects.ToArray())
			{
				if (!InScene(go) || !go.activeInHierarchy)
				{
					continue;
				}
				if (wantObject)
				{
					yield return go;
				}
				foreach (Component c in go.m_Components)
				{
					if (!c.m_Destroyed && type.IsInstanceOfType(c))
					{
						yield return c;
					}
				}
			}
		}

		// ---- destruction ----

		internal static void DestroyNow(Object o)
		{
			if (!Object.Alive(o))
			{
				return;
			}
			if (o is GameObject)
			{
				DestroyGameObject((GameObject)o);
			}
			else if (o is Transform)
			{
				Debug.LogError("Destroying the transform component is not allowed.");
			}
			else if (o is Component)
			{
				Component c = (Component)o;
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null)
				{
					if (b.m_EnableSent)
					{
						b.m_EnableSent = false;
						CallMessage(b, "OnDisable", null);
					}
					if (b.m_Awoken)
					{
						CallMessage(b, "OnDestroy", null);
					}
					StopCoroutines(b);
				}
				c.m_Destroyed = true;
				c.m_GameObject.m_Components.Remove(c);
			}
			else
			{
				o.m_Destroyed = true;
			}
		}

		internal static void DestroyGameObject(GameObject go)
		{
			if (go.m_Destroyed || go.m_Destroying)
			{
				return;
			}
			List<GameObject> list = new List<GameObject>();
			CollectHierarchy(go, list, true);
			foreach (GameObject o in list)
			{
				o.m_Destroying = true;
			}
			foreach (GameObject o in list)
			{
				foreach (Component c in o.m_Components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.m_EnableSent)
					{
						b.m_EnableSent = false;
						CallMessage(b, "OnDisable", null);
					}
				}
			}
			foreach (GameObject o in list)
			{
				foreach (Component c in o.m_Components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.m_Awoken && !b.m_Destroyed)
					{
						CallMessage(b, "OnDestroy", null);
					}
				}
			}
			Transform p = go.transform.m_Parent;
			if (p != null)
			{
				p.m_Children.Remove(go.transform);
				go.transform.m_Parent = null;
			}
			foreach (GameObject o in list)
			{
				foreach (Component c in o.m_Components)
				{
					c.m_Destroyed = true;
					if (c is MonoBehaviour)
					{
						StopCoroutines((MonoBehaviour)c);
					}
				}
				o.m_Destroyed = true;
			}
		}

		internal static void StopCoroutines(MonoBehaviour b)
		{
			foreach (Coroutine c in coroutines)
			{
				if (c.m_Owner == b)
				{
					c.Stop();
				}
			}
		}

		static void Compact()
		{
			objects.RemoveAll(o => o.m_Destroyed);
			behaviours.RemoveAll(o => o.m_Destroyed);
			colliders.RemoveAll(o => o.m_Destroyed);
			bodies.RemoveAll(o => o.m_Destroyed);
			cameras.RemoveAll(o => o.m_Destroyed);
			coroutines.RemoveAll(c => c.m_Done);
			invokes.RemoveAll(e => e.cancelled || !Object.Alive(e.animator ?? (Component)e.owner));
		}

		static void ProcessDestroyQueue()
		{
			List<KeyValuePair<Object, float>> due = destroyQueue.FindAll(e => e.Value <= Time.time);
			destroyQueue.RemoveAll(e => e.Value <= Time.time);
			foreach (KeyValuePair<Object, float> e in due)
			{
				DestroyNow(e.Key);
			}
		}

		// ---- the player loop ----

		static void Broadcast(string message)
		{
			bool gui = message == "OnGUI";
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.m_Started && b.m_Enabled && Live(b))
				{
					if (gui)
					{
						GUI.BeginScript();
					}
					CallMessage(b, message, null);
				}
			}
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 16; pass++)
			{
				bool any = false;
				foreach (MonoBehaviour b in behaviours.ToArray())
				{
					if (!b.m_Started && b.m_Awoken && b.m_Enabled && Live(b))
					{
						b.m_Started = true;
						any = true;
						CallMessage(b, "Start", null);
					}
				}
				if (!any)
				{
					return;
				}
			}
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (e.cancelled || Time.time < e.time)
				{
					continue;
				}
				if (!Object.Alive(e.animator ?? (Component)e.owner))
				{
					e.cancelled = true;
					continue;
				}
				e.cancelled = true;
				if (e.animator != null)
				{
					e.animator.gameObject.SendMessage(e.method);
					continue;
				}
				Method m = Methods(e.owner.GetType(), e.method)[0];
				if (m == null)
				{
					Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
					continue;
				}
				Call(e.owner, m, null);
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.m_Done)
				{
					continue;
				}
				if (!Object.Alive(c.m_Owner) || !c.m_Owner.m_GameObject.activeInHierarchy)
				{
					c.Stop();
					continue;
				}
				if (c.Ready(endOfFrame))
				{
					c.Advance();
				}
			}
		}

		internal static void Step(float seconds)
		{
			playDepth++;
			try
			{
				if (Flush())
				{
					ProcessDestroyQueue();
				}
				Time.BeginFrame(seconds);
				InputState.BeginFrame();
				RunStarts();
				if (Time.fixedDeltaTime > 0f)
				{
					s_FixedAccumulator += Time.deltaTime;
					int steps = 0;
					// Catch-up is capped at 20 fixed steps a frame, and the rest stays in the
					// accumulator: with a fixedDeltaTime of 0.02 and a 1-second frame, 20 steps
					// run and 0.6 carries over. Unity instead caps catch-up through its Maximum
					// Allowed Timestep setting and does not simulate the excess time.
					while (s_FixedAccumulator >= Time.fixedDeltaTime && steps++ < 20)
					{
						s_FixedAccumulator -= Time.fixedDeltaTime;
						Time.s_InFixed = true;
						Time.s_FixedTime += Time.fixedDeltaTime;
						Broadcast("FixedUpdate");
						PhysicsWorld.Simulate(Time.fixedDeltaTime);
						Time.s_InFixed = false;
					}
				}
				PhysicsWorld.MouseEvents();
				Broadcast("Update");
				RunInvokes();
				RunCoroutines(false);
				Broadcast("LateUpdate");
				// OnGUI runs once per GUI event: a Layout and a Repaint event every frame.
				Event.current.type = EventType.Layout;
				// Input events never reach OnGUI here, unlike Unity, which also calls it once for
				// each mouse and keyboard event.
				Broadcast("OnGUI");
				Event.current.type = EventType.Repaint;
				Broadcast("OnGUI");
				RunCoroutines(true);
				// Whatever is due in destroyQueue goes only now, after OnGUI and the end-of-frame
				// coroutines have run; Unity removes delayed destructions after the update loop
				// and before rendering, so they would already be gone for both.
				ProcessDestroyQueue();
				if (pendingLevel != null)
				{
					string level = pendingLevel;
					pendingLevel = null;
					LoadLevelNow(level);
				}
				Compact();
			}
			finally
			{
				Time.s_InFixed = false;
				playDepth--;
			}
		}

		// ---- scenes ----

		internal static void LoadLevelNow(string name)
		{
			int index = sceneNames.IndexOf(name);
			if (index < 0)
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			playDepth++;
			try
			{
				foreach (GameObject go in objects.ToArray())
				{
					if (!go.m_Destroyed && go.transform.m_Parent == null && !go.m_DontDestroy && !go.m_IsPrefab)
					{
						DestroyGameObject(go);
					}
				}
				destroyQueue.RemoveAll(e => !Object.Alive(e.Key));
				Compact();
				loadedLevelName = name;
				loadedLevel = index;
				EngineHost.Report("[scene] " + name);
				building = true;
				try
				{
					scenes[name]();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
				finally
				{
					building = false;
				}
				s_NeedFlush = true;
				Flush();
				foreach (MonoBehaviour b in behaviours.ToArray())
				{
					if (b.m_Awoken && Live(b))
					{
						CallMessage(b, "OnLevelWasLoaded", index);
					}
				}
				// What Awake destroyed (a second copy of a kept object) goes before the first frame.
				ProcessDestroyQueue();
			}
			finally
			{
				playDepth--;
			}
		}

		internal static void Reset()
		{
			// Everything goes but the registered resources, which stay loadable.
			HashSet<Object> keep = new HashSet<Object>(resources.Values);
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.m_Destroyed && go.transform.m_Parent == null && !keep.Contains(go))
				{
					DestroyGameObject(go);
				}
			}
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			Compact();
			pendingLevel = null;
			s_NeedFlush = false;
			building = false;
			loadedLevelName = string.Empty;
			loadedLevel = 0;
			s_FixedAccumulator = 0f;
			PhysicsWorld.Reset();
		}
	}
}
