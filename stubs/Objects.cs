// Stand-in for the Unity engine's objects and components (UnityEngine can't be had here): the
// members that the game's scripts call, with Unity's life cycle run by Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		/// <summary>As in Unity, a destroyed object equals null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// Only a GameObject can be copied here, and passing a component fails the cast. Unity
		/// copies the component's object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) => Engine.Clone((GameObject)original, null);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Engine.Clone((GameObject)original, t => { t.position = position; t.rotation = rotation; });

		public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.objects)
				if (go.InScene && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T found) return found;
			return null;
		}

		public static void DontDestroyOnLoad(Object target) =>
			((target as GameObject) ?? ((Component)target).gameObject).keep = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab, keep;

		public GameObject(string name = "New Game Object", params Type[] components)
		{
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			Engine.objects.Add(this);
			foreach (Type type in components.Where(t => t != typeof(RectTransform))) AddComponent(type);
		}

		public GameObject gameObject => this;
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool InScene => !destroyed && (transform.parent == null ? !prefab : transform.parent.gameObject.InScene);

		public static GameObject FindGameObjectWithTag(string tag) =>
			Engine.objects.FirstOrDefault(go => go.tag == tag && go.InScene && go.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelf == value || destroyed) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Engine.Activate(this, value);
		}

		public T GetComponent<T>()
		{
			if (transform is T t) return t;
			foreach (Component c in components)
				if (c is T found) return found;
			return default;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour b) Engine.Wake(b);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true, awoken, live, started;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (value) Engine.Wake(this);
				else Engine.Sleep(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(string methodName) => Engine.StartRoutine(this, (IEnumerator)Engine.Send(this, methodName, true));

		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation;

		public Vector3 position
		{
			// World position is the sum of the local offsets up the chain of parents, ignoring
			// their rotation and scale, which Unity's position takes into account.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>Setting it keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				Attach(value);
				position = world;
			}
		}

		internal void Attach(Transform to)
		{
			parentTransform?.children.Remove(this);
			parentTransform = to;
			to?.children.Add(this);
		}

		public void Translate(Vector3 translation) => position += translation;

		/// <summary>
		/// Angles are simply added, which matches Unity's Rotate only for turns about z on an
		/// object that is not otherwise rotated.
		/// </summary>
		public void Rotate(Vector3 eulers) => rotation.eulerAngles += eulers;
	}

	public class RectTransform : Transform
	{
	}
}
