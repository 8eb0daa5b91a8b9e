// Stand-in for the Unity engine's input, camera, 2D physics, saved values, application, audio and
// drawing (UnityEngine can't be had here). Audio and drawing keep their fields and do nothing else.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public enum SystemLanguage { English, Russian }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>From the current UI culture: "ru" is Russian, anything else English.</summary>
		public static SystemLanguage systemLanguage =>
			CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index) => Engine.loading = index;

		public static void LoadLevel(string name) => Engine.loading = Engine.SceneIndex(name);

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
			Engine.LastURL = url;
		}
	}

	/// <summary>Saved values, kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

		public static void SetInt(string key, int value) => values[key] = value;

		public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

		public static void SetFloat(string key, float value) => values[key] = value;

		public static void DeleteAll() => values.Clear();
	}

	public static class Input
	{
		internal static bool down, up;
		public static Vector3 mousePosition { get; internal set; }

		/// <summary>True in the frame after the host pressed the pointer.</summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && down;

		public static bool GetMouseButtonUp(int button) => button == 0 && up;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	/// <summary>An orthographic camera at z = -10: a screen point (x, y) is the world point (x, y).</summary>
	public class Camera : Behaviour
	{
		public static Camera main => FindObjectOfType<Camera>();

		public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = new Vector3(position.x, position.y, -10), direction = Vector3.forward };

		public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3(position.x, position.y, position.z - 10);
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>The first enabled collider, on an active object, that holds the origin.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
			new RaycastHit2D { collider = Engine.Colliders().FirstOrDefault(c => Engine.Holds(c, origin)) };
	}

	public class Collider2D : Behaviour
	{
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public string sortingLayerName = "Default";
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool mute;
		public AudioClip clip;

		/// <summary>What was played, in order (host side: the tests read it).</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void Play() => played.Add(clip);

		public void PlayOneShot(AudioClip clip) => played.Add(clip);
	}

	public class Animator : Behaviour
	{
		readonly List<string> on = new List<string>();

		public bool GetBool(string name) => on.Contains(name);

		public void SetBool(string name, bool value)
		{
			on.Remove(name);
			if (value) on.Add(name);
		}
	}
}
