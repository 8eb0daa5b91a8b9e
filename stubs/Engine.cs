// Stand-in for the Unity player (UnityEngine can't be had here): scenes, the frame loop with its
// messages, coroutines, delayed destroys and 2D triggers, and the host calls with which the start
// and the tests do the player's part (register and load scenes, run frames, use the pointer).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public Behaviour owner;
			public IEnumerator body;
			public double at;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();
		static int hold, frame;
		static double now;
		static bool pressed, released;
		internal static int? loading;

		/// <summary>The last address given to Application.OpenURL.</summary>
		public static string LastURL { get; internal set; }

		/// <summary>Starts from a clean engine: no objects, scenes, saved values, time or input.</summary>
		public static void Reset()
		{
			objects.ForEach(go => go.destroyed = true);
			objects.Clear();
			scenes.Clear();
			routines.Clear();
			doomed.Clear();
			touching.Clear();
			PlayerPrefs.DeleteAll();
			Heyzap.HZIncentivizedAd.Reset();
			hold = frame = 0;
			now = 0;
			pressed = released = false;
			loading = null;
			LastURL = null;
			Application.loadedLevel = 0;
			Input.mousePosition = default;
		}

		/// <summary>Registers the builder of the scene at this build index.</summary>
		public static void Scene(int index, string name, Action build) => scenes[index] = (name, build);

		internal static int SceneIndex(string name) => scenes.First(s => s.Value.name == name).Key;

		/// <summary>An object kept out of the scene, as a prefab asset is: only Instantiate brings it in.</summary>
		public static GameObject Prefab(string name, params Type[] components)
		{
			hold++;
			var go = new GameObject(name, components) { prefab = true };
			hold--;
			return go;
		}

		public static void Press(float x, float y)
		{
			Move(x, y);
			pressed = true;
		}

		public static void Move(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);

		public static void Release() => released = true;

		/// <summary>Runs frames for this many seconds of game time.</summary>
		public static void Run(float seconds, float deltaTime = 1 / 60f)
		{
			for (double end = now + seconds - 1e-6; now < end;) Frame(deltaTime);
		}

		public static void Frame(float deltaTime = 1 / 60f)
		{
			frame++;
			now += deltaTime;
			Time.deltaTime = deltaTime;
			Input.down = pressed;
			Input.up = released;
			pressed = released = false;

			foreach (Behaviour b in Live().Where(b => !b.started))
			{
				if (!b.live) continue;
				b.started = true;
				Send(b, "Start");
			}
			// Triggers are checked once per frame here, not on Unity's fixed physics step.
			Triggers();
			foreach (Behaviour b in Live().Where(b => b.started))
				if (b.live && !b.destroyed) Send(b, "Update");
			foreach (Routine r in routines.ToList())
				if (routines.Contains(r) && frame >= r.frame && now >= r.at - 1e-6) Step(r);

			foreach (var d in doomed.Where(d => now >= d.at - 1e-6).ToList())
			{
				doomed.Remove(d);
				DestroyNow(d.obj);
			}
			if (loading is int index) Load(index);
		}

		static void Load(int index)
		{
			loading = null;
			foreach (GameObject go in objects.Where(go => go.transform.parent == null && !go.keep).ToList()) DestroyNow(go);
			Application.loadedLevel = index;
			hold++;
			scenes[index].build();
			hold--;
			foreach (GameObject go in objects.Where(go => go.transform.parent == null).ToList()) Activate(go, true);
		}

		static List<Behaviour> Live() =>
			objects.Where(go => go.InScene).SelectMany(go => go.components.OfType<Behaviour>()).Where(b => b.live).ToList();

		/// <summary>Calls a message by name, private or not, as Unity does; a missing one is skipped.</summary>
		internal static object Send(Behaviour b, string message, bool required = false, params object[] args)
		{
			var key = (b.GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return required ? throw new MissingMethodException(b.GetType().Name, message) : null;
			try
			{
				return m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		internal static void Wake(Behaviour b)
		{
			if (hold > 0 || !b.gameObject.InScene || !b.gameObject.activeInHierarchy) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			if (b.enabled && !b.live && !b.destroyed && b.gameObject.activeInHierarchy)
			{
				b.live = true;
				Send(b, "OnEnable");
			}
		}

		internal static void Sleep(Behaviour b)
		{
			if (!b.live) return;
			b.live = false;
			Send(b, "OnDisable");
		}

		/// <summary>Wakes what an object's activation brings into the scene, or puts it to sleep.</summary>
		internal static void Activate(GameObject go, bool on)
		{
			foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
			{
				if (on) Wake(b);
				else
				{
					Sleep(b);
					routines.RemoveAll(r => r.owner == b);
				}
			}
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.activeSelf) Activate(child.gameObject, on);
		}

		internal static void StartRoutine(Behaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame + 1;
			// Only WaitForSeconds delays a routine, and anything else yielded resumes on the next
			// frame. Unity gives other yield instructions, such as a yielded coroutine, their own
			// waits.
			r.at = r.body.Current is WaitForSeconds w ? now + w.seconds : 0;
		}

		internal static void Destroy(Object obj, float delay)
		{
			// Destroying a prefab is silently ignored here, whereas Unity refuses to destroy
			// assets and logs an error.
			if (obj is GameObject go && (go == null || !go.InScene)) return;
			doomed.Add((obj, now + delay));
		}

		static void DestroyNow(Object obj)
		{
			if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				routines.RemoveAll(r => r.owner == c);
				return;
			}
			var go = (GameObject)obj;
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
			go.destroyed = go.transform.destroyed = true;
			go.components.ForEach(comp => comp.destroyed = true);
			routines.RemoveAll(r => r.owner.gameObject == go);
			objects.Remove(go);
			go.transform.Attach(null);
		}

		/// <summary>Instantiate: a live copy of the object and its children, named "(Clone)", with the
		/// fields of its components copied and references inside the copied tree pointed at the copies.</summary>
		internal static GameObject Clone(GameObject original, Action<Transform> place)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			hold++;
			GameObject copy = Copy(original, map);
			foreach (var pair in map.Where(p => p.Key is Behaviour).ToList())
			{
				((Behaviour)pair.Value).isEnabled = ((Behaviour)pair.Key).isEnabled;
				// Every instance field declared below Behaviour or MonoBehaviour is copied,
				// private and unserialized ones too, while Unity's Instantiate copies only
				// serialized fields. Lists and arrays get new copies, and other reference values
				// are shared.
				for (Type t = pair.Key.GetType(); t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Map(f.GetValue(pair.Key), map));
			}
			hold--;
			copy.name = original.name + "(Clone)";
			copy.transform.position = original.transform.position;
			place?.Invoke(copy.transform);
			if (copy.activeSelf) Activate(copy, true);
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<object, object> map)
		{
			var go = new GameObject(original.name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes)
			{
				tag = original.tag,
				activeSelf = original.activeSelf,
			};
			map[original] = go;
			map[original.transform] = go.transform;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localScale = original.transform.localScale;
			go.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components) map[c] = go.AddComponent(c.GetType());
			foreach (Transform child in original.transform.children) Copy(child.gameObject, map).transform.Attach(go.transform);
			return go;
		}

		static object Map(object value, Dictionary<object, object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out object m) ? m : o;
			if (value is IList list)
			{
				IList copy = value is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(value.GetType());
				for (int i = 0; i < list.Count; i++)
					if (copy is Array) copy[i] = Map(list[i], map);
					else copy.Add(Map(list[i], map));
				return copy;
			}
			return value;
		}

		internal static IEnumerable<CircleCollider2D> Colliders() =>
			objects.Where(go => go.InScene && go.activeInHierarchy).SelectMany(go => go.components.OfType<CircleCollider2D>()).Where(c => c.enabled);

		/// <summary>
		/// The radius is not scaled by the transform's scale, as Unity's circle collider is.
		/// </summary>
		internal static bool Holds(CircleCollider2D c, Vector2 point) => ((Vector2)c.transform.position - point).magnitude <= c.radius;

		/// <summary>Sends trigger enter and exit to both sides of each pair of circles that start or stop overlapping.</summary>
		static void Triggers()
		{
			List<CircleCollider2D> all = Colliders().ToList();
			var overlapping = new HashSet<(CircleCollider2D, CircleCollider2D)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (((Vector2)all[i].transform.position - (Vector2)all[j].transform.position).magnitude < all[i].radius + all[j].radius)
						overlapping.Add((all[i], all[j]));
			foreach (var p in overlapping.Except(touching).ToList()) Trigger("OnTriggerEnter2D", p);
			foreach (var p in touching.Except(overlapping).ToList()) Trigger("OnTriggerExit2D", p);
			touching = overlapping;
		}

		static void Trigger(string message, (CircleCollider2D a, CircleCollider2D b) pair)
		{
			Tell(pair.a.gameObject, message, pair.b);
			Tell(pair.b.gameObject, message, pair.a);
		}

		static void Tell(GameObject go, string message, Collider2D other)
		{
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList())
				if (!go.destroyed && go.activeInHierarchy) Send(m, message, false, other);
		}
	}
}
