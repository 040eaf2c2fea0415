// A stand-in for the Unity engine, not the engine. It holds only the members that the scripts in
// src/ call, plus the little that the host's part (example/, tests/) needs to play Unity: a scene
// of live objects, messages called by name, keys set by hand. No physics, rendering or sound:
// whoever plays the host says which trigger is touched and which keys are down.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed, kept;

		/// <summary>Takes the object out of the scene at once; from then on it compares equal to null.</summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject go) {
				GameObject.scene.Remove(go);
				foreach (Component c in go.components) {
					c.destroyed = true;
				}
			}
		}

		/// <summary>Keeps a GameObject through Application.LoadLevel.</summary>
		public static void DontDestroyOnLoad(Object target) => target.kept = true;

		static bool Gone(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal bool awoken;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		public Vector3 position;
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		/// <summary>On an active object the component's Awake runs at once; else at SetActive(true).</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (activeSelf) {
				Wake(component);
			}
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) {
				components.ToList().ForEach(Wake);
			}
		}

		static void Wake(Component component)
		{
			if (!component.awoken) {
				component.awoken = true;
				Call(component, "Awake", null);
			}
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(go => go.activeSelf && go.tag == tag).ToArray();

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		/// <summary>Calls the method of that name, private ones and a base class's included, on each component of a live, active object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (activeSelf && !destroyed) {
				foreach (Component component in components.ToList()) {
					Call(component, methodName, value);
				}
			}
		}

		static void Call(Component component, string methodName, object value)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType) {
				MethodInfo method = type.GetMethod(methodName, flags);
				if (method != null) {
					object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
					method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
					return;
				}
			}
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; }
		public static event Action quitting;

		/// <summary>Destroys every object not kept by DontDestroyOnLoad; the host then makes the level's objects.</summary>
		public static void LoadLevel(string name)
		{
			foreach (GameObject go in GameObject.scene.ToList()) {
				if (!go.kept) {
					Object.Destroy(go);
				}
			}
			loadedLevelName = name;
		}

		public static void Quit() => quitting?.Invoke();
	}

	public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }

	public static class Input
	{
		/// <summary>Set by the host: the keys held down, and the key names pressed this frame.</summary>
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static readonly HashSet<string> pressed = new HashSet<string>();

		public static bool GetKey(KeyCode key) => held.Contains(key);

		public static bool GetKeyDown(string name) => pressed.Contains(name);
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetInteger(string name, int value) => integers[name] = value;
		public int GetInteger(string name) => integers.GetValueOrDefault(name);
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D { }

	public class SpriteRenderer : Behaviour { }

	public class AudioSource : Behaviour
	{
		/// <summary>No sound here: the call is taken and nothing plays.</summary>
		public void Play() { }
	}

	public sealed class HideInInspector : Attribute { }
}

// The scripts import this namespace and use nothing from it; a namespace only exists in an
// assembly through a type.
namespace UnityEngine.UI
{
	class Namespace { }
}
