// Stand-in for the Unity engine, which can't run here: only the members that the scripts in src/
// call, each doing its real work, and SceneHost, the host's part that the example and the tests
// drive (frames, contacts, key presses, emptying the scene).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Num = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) SceneManagement.SceneHost.objects.Remove(go);
		}

		/// <summary>Copies a GameObject, or a component's object returning the copy's component, into the scene.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.SetActive(source.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in source.components.Skip(1)) copy.Add(c.Copy());
			if (original is GameObject) return (T)(Object)copy;
			return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform => (Transform)components[0];

		/// <summary>A new object lands in the scene with a Transform, as in the engine.</summary>
		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			SceneManagement.SceneHost.objects.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		internal Component Add(Component c)
		{
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) =>
			SceneManagement.SceneHost.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

		public static GameObject FindGameObjectWithTag(string tag) =>
			SceneManagement.SceneHost.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component Copy()
		{
			var c = (Component)MemberwiseClone();
			if (c is MonoBehaviour m) m.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal void Send(string message, params object[] args) =>
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);

		/// <summary>Turns the object so that its forward (0,0,1) points at the target.</summary>
		public void LookAt(Vector3 worldPosition)
		{
			var d = Num.Vector3.Normalize(worldPosition.N - position.N);
			if (float.IsNaN(d.X)) return;
			var q = Num.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(d.X, d.Z), -MathF.Asin(d.Y), 0);
			rotation = new Quaternion(q.X, q.Y, q.Z, q.W);
		}

		public Vector3 TransformDirection(Vector3 direction) =>
			new Vector3(Num.Vector3.Transform(direction.N, new Num.Quaternion(rotation.x, rotation.y, rotation.z, rotation.w)));
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(Num.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal Num.Vector3 N => new Num.Vector3(x, y, z);

		public static float Distance(Vector3 a, Vector3 b) => Num.Vector3.Distance(a.N, b.N);

		/// <summary>Moves at most maxDistanceDelta toward target, never past it.</summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target.N - current.N;
			var length = d.Length();
			if (length <= maxDistanceDelta || length == 0) return target;
			return new Vector3(current.N + d / length * maxDistanceDelta);
		}

		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime => SceneManagement.SceneHost.frameLength * timeScale;
	}

	public static class Application
	{
		public static int loadedLevel { get; private set; }
		public static bool quitAsked { get; private set; }
		public static readonly List<string> urlsOpened = new List<string>();

		public static void LoadLevel(int index) => loadedLevel = index;
		public static void Quit() => quitAsked = true;
		public static void OpenURL(string url) => urlsOpened.Add(url);

		internal static void Reset() { loadedLevel = 0; quitAsked = false; urlsOpened.Clear(); }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip that plays now, recorded in place of animating.</summary>
		public string playing;
		public void Play(string animation) => playing = animation;
		public void CrossFade(string animation) => playing = animation;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		float _volume = 1f;
		public float volume { get => _volume; set => _volume = Math.Clamp(value, 0f, 1f); }
		public bool isPlaying { get; private set; }
		/// <summary>The clip last played once, recorded in place of sound.</summary>
		public AudioClip oneShot;

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => oneShot = clip;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class CapsuleCollider : Component
	{
		public bool enabled = true;
	}

	public class Collision
	{
		public GameObject gameObject { get; }
		public Collision(GameObject other) => gameObject = other;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The host's part: the engine's loop, contacts and input, driven from outside.</summary>
	public static class SceneHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		public static float frameLength = 1f / 60f;

		/// <summary>Empties the scene, as a scene change does; time and the loaded level stay.</summary>
		public static void Clear()
		{
			objects.Clear();
			Input.pressed.Clear();
		}

		/// <summary>A fresh start of the game: an empty scene, time running, level 0, nothing recorded.</summary>
		public static void Restart()
		{
			Clear();
			Time.timeScale = 1f;
			Application.Reset();
		}

		/// <summary>GetKeyDown sees the key during the next frame only.</summary>
		public static void Press(KeyCode key) => Input.pressed.Add(key);

		/// <summary>Start for behaviours not yet started, then Update; objects made during the frame wait for the next.</summary>
		public static void Frame()
		{
			Input.down.UnionWith(Input.pressed);
			Input.pressed.Clear();
			var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in behaviours)
				if (!b.started && Running(b)) { b.started = true; b.Send("Start"); }
			foreach (var b in behaviours)
				if (b.started && Running(b)) b.Send("Update");
			Input.down.Clear();
		}

		static bool Running(MonoBehaviour b) => b.enabled && b.gameObject.activeSelf && objects.Contains(b.gameObject);

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) Frame();
		}

		/// <summary>OnCollisionEnter on each side, unless either is inactive, destroyed or has a disabled collider.</summary>
		public static bool Contact(GameObject a, GameObject b)
		{
			if (!Touchable(a) || !Touchable(b)) return false;
			foreach (var m in a.components.OfType<MonoBehaviour>().ToList()) m.Send("OnCollisionEnter", new Collision(b));
			foreach (var m in b.components.OfType<MonoBehaviour>().ToList()) m.Send("OnCollisionEnter", new Collision(a));
			return true;
		}

		static bool Touchable(GameObject o) =>
			o.activeSelf && objects.Contains(o) && o.components.OfType<CapsuleCollider>().All(c => c.enabled);

		public static IEnumerable<GameObject> Objects => objects;
	}
}
