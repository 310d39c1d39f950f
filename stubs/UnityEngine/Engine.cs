// Stand-in for the Unity engine: MonoBehaviour, coroutines, Time, and the frame loop (Engine, outside Unity's API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float m_Seconds; public WaitForSeconds(float seconds) { m_Seconds = seconds; } }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal string m_Name;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Wait;
		internal double m_Until;
		internal int m_Frame;
		internal bool m_Done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Running, m_Started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
	}

	public static class Time
	{
		internal static double s_Time;
		internal static float s_DeltaTime, s_Unscaled;
		internal static int s_Frame;
		public static float time { get { return (float)s_Time; } }
		public static float deltaTime { get { return s_DeltaTime; } }
		public static float unscaledDeltaTime { get { return s_Unscaled; } }
		public static int frameCount { get { return s_Frame; } }
		/// <summary>
		/// Any value is kept here, negatives included, while Unity rejects a time scale outside 0
		/// to 100.
		/// </summary>
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
	}

	/// <summary>The engine's host part (a stand-in extra): the scene, the frame loop, messages and clones.</summary>
	public static class Engine
	{
		/// <summary>Absolute path of the Resources/ folder that Resources.Load reads.</summary>
		public static string ContentRoot;
		/// <summary>Raised by Reset so that other stand-ins can clear their own statics.</summary>
		public static event Action OnReset;

		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> s_DestroyQueue = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, MethodInfo[]> s_Methods = new Dictionary<string, MethodInfo[]>();
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
		static double s_FixedTime;
		static readonly object s_Skip = new object();

		// ---- the frame loop ----

		/// <summary>Runs one frame of game time dt (scaled by Time.timeScale).</summary>
		public static void Frame(float dt)
		{
			Input.BeginFrame();
			Time.s_Frame++;
			Time.s_Unscaled = dt;
			float delta = dt * Time.timeScale, fdt = Time.fixedDeltaTime;
			double end = Time.s_Time + delta;
			Time.s_Time = end;
			Time.s_DeltaTime = delta;
			RunStarts();
			// There is no cap on fixed steps per frame. Frame(1f) at the default 0.02 runs
			// FixedUpdate 50 times, whereas Unity limits this catch-up with Time.maximumDeltaTime.
			while (fdt > 0f && s_FixedTime + fdt <= end + 1e-6)
			{
				s_FixedTime += fdt;
				Time.s_Time = s_FixedTime;
				Time.s_DeltaTime = fdt;
				ForEach("FixedUpdate");
				Physics.Step(fdt);
				Time.s_Time = end;
				Time.s_DeltaTime = delta;
			}
			RunStarts();
			ForEach("Update");
			RunCoroutines();
			ForEach("LateUpdate");
			PostRender();
			RunDestroyQueue();
			Input.EndFrame();
		}

		/// <summary>Runs frames of dt until that much (unscaled) time has passed.</summary>
		public static void Advance(float seconds, float dt = 1f / 30f)
		{
			for (double t = 0; t < seconds - 1e-5; t += dt) Frame(dt);
		}

		/// <summary>Destroys every object at once and clears time, input and coroutines.</summary>
		public static void Reset()
		{
			for (int i = 0; i < 5 && s_Objects.Count > 0; i++)
				foreach (GameObject g in s_Objects.Where(o => o.transform.parent == null).ToArray()) DestroyNow(g);
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_DestroyQueue.Clear();
			Time.s_Time = s_FixedTime = 0;
			Time.s_DeltaTime = Time.s_Unscaled = 0f;
			Time.s_Frame = 0;
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f;
			Input.ResetState();
			Application.isQuitRequested = false;
			Resources.ClearCache();
			PlayerPrefs.s_LoadedPath = null;
			Physics.ResetState();
			if (OnReset != null) OnReset();
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 8; pass++)
			{
				MonoBehaviour[] pending = s_Behaviours.Where(b => b.m_Running && !b.m_Started).ToArray();
				if (pending.Length == 0) return;
				foreach (MonoBehaviour b in pending)
					if (b.m_Running && !b.m_Started) { b.m_Started = true; Call(b, "Start"); }
			}
		}

		static void ForEach(string message)
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
				if (b.m_Running && b.m_Started) Call(b, message);
		}

		/// OnPostRender goes to the scripts on objects whose camera is enabled, once the frame's updates are done.
		static void PostRender()
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (!b.m_Running || !b.m_Started || FindMessage(b.GetType(), "OnPostRender", false) == null) continue;
				Camera c = b.GetComponent<Camera>();
				if (c != null && c.enabled) Call(b, "OnPostRender");
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (c.m_Done || c.m_Frame == Time.s_Frame) continue;
				if (c.m_Owner.m_Destroyed || !c.m_Owner.m_GameObject.IsLive) { c.m_Done = true; continue; }
				bool ready = c.m_Wait is WaitForSeconds ? Time.s_Time >= c.m_Until - 1e-6
					: c.m_Wait is WWW ? ((WWW)c.m_Wait).isDone
					: c.m_Wait is Coroutine ? ((Coroutine)c.m_Wait).m_Done : true;
				if (ready) Step(c);
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		static void RunDestroyQueue()
		{
			for (int pass = 0; pass < 8; pass++)
			{
				var due = s_DestroyQueue.Where(p => p.Value <= Time.s_Time + 1e-6).ToList();
				if (due.Count == 0) return;
				s_DestroyQueue.RemoveAll(due.Contains);
				foreach (var p in due) DestroyNow(p.Key);
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { m_Owner = owner, m_Name = name };
			// Where Unity returns null for a coroutine it can't start, this returns a Coroutine
			// already marked done, so a routine that yields on it resumes on the next frame.
			if (routine == null || owner.m_Destroyed || owner.m_GameObject == null || !owner.m_GameObject.IsLive)
			{
				if (routine != null) Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				c.m_Done = true;
				return c;
			}
			c.m_Stack.Push(routine);
			s_Coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.m_Frame = Time.s_Frame;
			c.m_Wait = null;
			while (!c.m_Done && c.m_Stack.Count > 0)
			{
				IEnumerator top = c.m_Stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { LogException(e, c.m_Owner, c.m_Name ?? "coroutine"); c.m_Stack.Clear(); break; }
				if (!more) { c.m_Stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { c.m_Stack.Push((IEnumerator)y); continue; }
				c.m_Wait = y;
				if (y is WaitForSeconds) c.m_Until = Time.s_Time + ((WaitForSeconds)y).m_Seconds;
				return;
			}
			c.m_Done = true;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in s_Coroutines) if (c.m_Owner == (object)owner) c.m_Done = true;
		}

		// ---- the scene ----

		internal static void Register(GameObject g) { g.m_InScene = true; s_Objects.Add(g); }

		/// <summary>Scene objects, depth first from the roots in creation order.</summary>
		internal static List<GameObject> SceneObjects(bool includeInactive)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject g in s_Objects.ToArray()) if (g.transform.parent == null) Walk(g, includeInactive, list);
			return list;
		}

		static void Walk(GameObject g, bool includeInactive, List<GameObject> list)
		{
			if (g.m_Destroyed || !g.m_InScene || (!includeInactive && !g.m_ActiveSelf)) return;
			list.Add(g);
			foreach (Transform c in g.transform.m_Children.ToArray()) Walk(c.gameObject, includeInactive, list);
		}

		/// Brings each behaviour below g in line with its object's state: Awake, OnEnable, OnDisable.
		internal static void Refresh(GameObject g)
		{
			if (!g.m_InScene || g.m_Destroyed) return;
			foreach (Component c in g.m_Components.ToArray()) Refresh(c);
			foreach (Transform t in g.transform.m_Children.ToArray()) Refresh(t.gameObject);
		}

		internal static void Refresh(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.m_Destroyed || b.m_GameObject == null || !b.m_GameObject.m_InScene) return;
			bool live = b.m_GameObject.activeInHierarchy;
			if (live && !b.m_Awoken)
			{
				b.m_Awoken = true;
				s_Behaviours.Add(b);
				Call(b, "Awake");
				if (b.m_Destroyed) return;
				live = b.m_GameObject.activeInHierarchy;
			}
			bool run = live && b.m_Enabled;
			if (run == b.m_Running) return;
			b.m_Running = run;
			if (!live) StopCoroutines(b);
			Call(b, run ? "OnEnable" : "OnDisable");
		}

		internal static Component AddRaw(GameObject g, Type type)
		{
			if (type == typeof(Transform)) return g.transform;
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
				throw new ArgumentException("AddComponent: not a component type: " + type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = g;
			g.m_Components.Add(c);
			return c;
		}

		/// <summary>A component type by name, from every loaded assembly (loading "Game" when needed).</summary>
		public static Type FindType(string name)
		{
			Type t;
			if (s_Types.TryGetValue(name, out t)) return t;
			for (int pass = 0; pass < 2 && t == null; pass++)
			{
				if (pass == 1) try { Assembly.Load("Game"); } catch (Exception) { }
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
					if ((t = a.GetType(name) ?? a.GetType("UnityEngine." + name)) != null) break;
			}
			if (t != null) s_Types[name] = t;
			return t;
		}

		// ---- messages ----

		internal static MethodInfo FindMessage(Type type, string name, bool withValue)
		{
			string key = type.FullName + "." + name;
			MethodInfo[] ms;
			if (!s_Methods.TryGetValue(key, out ms))
			{
				List<MethodInfo> found = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					found.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
				s_Methods[key] = ms = found.ToArray();
			}
			if (ms.Length == 0) return null;
			return ms.FirstOrDefault(m => m.GetParameters().Length == (withValue ? 1 : 0)) ?? ms[0];
		}

		static void Call(MonoBehaviour b, string message)
		{
			MethodInfo m = FindMessage(b.GetType(), message, false);
			if (m != null) CallMethod(b, m, null);
		}

		/// Calls m on b with value (converted to the parameter's type); a returned IEnumerator runs as a coroutine.
		static void CallMethod(MonoBehaviour b, MethodInfo m, object value)
		{
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object[] args = null;
				if (ps.Length == 1)
				{
					Type pt = ps[0].ParameterType;
					if (value == null) value = pt.IsValueType ? Activator.CreateInstance(pt) : null;
					else if (!pt.IsInstanceOfType(value) && value is IConvertible && (pt.IsPrimitive || pt.IsEnum))
						value = pt.IsEnum ? Enum.ToObject(pt, value) : Convert.ChangeType(value, pt);
					args = new[] { value };
				}
				object r = m.Invoke(b, args);
				if (r is IEnumerator) StartCoroutine(b, (IEnumerator)r, m.Name);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException, b, m.Name); }
			catch (Exception e) { LogException(e, b, m.Name); }
		}

		static void LogException(Exception e, Object owner, string where)
		{
			// Errors go to standard error, not through Debug or Unity's log handlers, and the
			// reflection frames of the stack trace are cut off.
			string text = e.ToString();
			int cut = text.IndexOf("   at System.Reflection.", StringComparison.Ordinal);
			Console.Error.WriteLine("Exception in " + owner.GetType().Name + "." + where + ": " + (cut > 0 ? text.Substring(0, cut).TrimEnd() : text));
		}

		internal static void Send(IEnumerable<GameObject> targets, string name, object value, bool withValue, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject g in targets.ToArray())
			{
				if (g == null || !g.IsLive) continue;
				foreach (Component c in g.m_Components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || b.m_Destroyed) continue;
					MethodInfo m = FindMessage(b.GetType(), name, withValue);
					if (m == null) continue;
					received = true;
					CallMethod(b, m, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---- destroy ----

		internal static void QueueDestroy(Object o, float t) { s_DestroyQueue.Add(new KeyValuePair<Object, double>(o, Time.s_Time + t)); }

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (g != null)
			{
				List<GameObject> all = new List<GameObject>();
				Walk(g, true, all);
				if (!g.m_InScene) all.Add(g);
				foreach (GameObject x in all)
					foreach (MonoBehaviour b in x.m_Components.OfType<MonoBehaviour>().ToArray())
						if (b.m_Running) { b.m_Running = false; Call(b, "OnDisable"); }
				foreach (GameObject x in all)
					foreach (MonoBehaviour b in x.m_Components.OfType<MonoBehaviour>().ToArray())
						if (b.m_Awoken && !b.m_Destroyed) Call(b, "OnDestroy");
				foreach (GameObject x in all)
				{
					x.m_Destroyed = true;
					foreach (Component k in x.m_Components) MarkDestroyed(k);
					s_Objects.Remove(x);
				}
				Transform p = g.transform.m_Parent;
				if (p != null) { p.m_Children.Remove(g.transform); g.transform.m_Parent = null; }
			}
			else if (o is Transform) Debug.LogError("Destroying the Transform component of an object is not allowed.");
			else if (c != null)
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.m_Running) { b.m_Running = false; Call(b, "OnDisable"); }
				if (b != null && b.m_Awoken) Call(b, "OnDestroy");
				MarkDestroyed(c);
				if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
			}
			else o.m_Destroyed = true;
		}

		static void MarkDestroyed(Component c)
		{
			c.m_Destroyed = true;
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null) { s_Behaviours.Remove(b); StopCoroutines(b); }
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.m_GameObject;
			if (src == null)
			{
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> made = new List<GameObject>();
			GameObject root = CopyTree(src, null, map, made);
			foreach (KeyValuePair<Object, Object> kv in map.ToArray())
				if (kv.Key is Component && !(kv.Key is Transform)) CopyFields(kv.Key, kv.Value, kv.Key.GetType(), map, 0);
			root.name = src.name + "(Clone)";
			if (position.HasValue) { root.transform.m_LocalPosition = position.Value; root.transform.m_LocalRotation = rotation; }
			foreach (GameObject g in made) Register(g);
			Refresh(root);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject g = new GameObject(src.name, false) { layer = src.layer, tag = src.tag, m_ActiveSelf = src.m_ActiveSelf };
			Transform t = g.transform, st = src.transform;
			map[src] = g;
			map[st] = t;
			made.Add(g);
			t.m_LocalPosition = st.m_LocalPosition;
			t.m_LocalRotation = st.m_LocalRotation;
			t.m_LocalScale = st.m_LocalScale;
			t.m_Parent = parent;
			if (parent != null) parent.m_Children.Add(t);
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component n = AddRaw(g, c.GetType());
				if (c is Behaviour) ((Behaviour)n).m_Enabled = ((Behaviour)c).m_Enabled;
				map[c] = n;
			}
			foreach (Transform ch in st.m_Children) CopyTree(ch.gameObject, t, map, made);
			return g;
		}

		/// Unity's rule: public and [SerializeField] fields are copied (the engine's own components copy all of theirs, the
		/// other stand-ins also their private fields of plain values and object references), references into the copied
		/// tree are re-pointed, arrays, lists and [Serializable] objects are copied deeply.
		static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				bool engine = t.Namespace == "UnityEngine", stub = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral) continue;
					bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized;
					Type ft = f.FieldType;
					if (!engine && !serialized && !(stub && (ft.IsValueType || ft == typeof(string) || typeof(Object).IsAssignableFrom(ft)))) continue;
					object v = CopyValue(f.GetValue(src), map, engine, depth);
					if (v != s_Skip) f.SetValue(dst, v);
				}
			}
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, bool shallowOk, int depth)
		{
			if (v == null) return null;
			Object o = v as Object;
			if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Type vt = v.GetType();
			if (vt.IsPrimitive || vt.IsEnum || v is string || vt.IsValueType) return v;
			// Values nested past depth 7 are not copied. Such a field keeps the clone's own
			// default, and such an array or list item keeps the original's reference. Unity's
			// serializer cuts off deeper, at a depth of 10.
			if (depth > 7) return s_Skip;
			Array a = v as Array;
			if (a != null && a.Rank == 1)
			{
				Array n = Array.CreateInstance(vt.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) { object e = CopyValue(a.GetValue(i), map, true, depth + 1); n.SetValue(e == s_Skip ? a.GetValue(i) : e, i); }
				return n;
			}
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(vt);
				foreach (object x in (IList)v) { object e = CopyValue(x, map, true, depth + 1); n.Add(e == s_Skip ? x : e); }
				return n;
			}
			if (vt.IsDefined(typeof(SerializableAttribute), false) && vt.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(vt))
			{
				object n = vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(vt, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(vt);
				CopyFields(v, n, vt, map, depth + 1);
				return n;
			}
			// Other reference types, such as dictionaries or classes without [Serializable], are
			// shared when they sit on engine components or inside arrays and lists. Elsewhere they
			// are left at the clone's default, which matches Unity, since it doesn't serialize
			// them.
			return shallowOk ? v : s_Skip;
		}
	}
}
