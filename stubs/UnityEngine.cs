// Stand-in for the Unity engine, which does not run here: the members that the scripts call, and the engine's frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661
namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? (object)a == b : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// In this stub the copy is a new empty GameObject that only carries the name; Unity's
		/// Instantiate copies the original's components and children.
		/// </summary>
		public static Object Instantiate(Object original) { return new GameObject(original.name + "(Clone)"); }

		/// <summary>
		/// Destruction takes effect at once here, whereas Unity destroys the object after the
		/// current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!obj)
				return;
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (Component component in go.components)
					component.destroyed = true;
				GameObject.scene.Remove(go);
			}
		}

		/// <summary>
		/// The cast means a Component argument throws here; Unity accepts a component and keeps its
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().Where(o => o).ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component
		{
			T component = Activator.CreateInstance<T>();
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(c => c); }

		public static GameObject FindGameObjectWithTag(string tag) { return FindObjectsOfType<GameObject>().FirstOrDefault(g => g.tag == tag); }

		public static GameObject Find(string name) { return FindObjectsOfType<GameObject>().FirstOrDefault(g => g.name == name); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time) { Engine.invokes.Add((Time.time + time, this, methodName)); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static float Distance(Vector3 a, Vector3 b) { return MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z)); }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); } }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab")))
				return null;
			GameObject prefab = new GameObject(Path.GetFileName(path));
			GameObject.scene.Remove(prefab);
			return prefab;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Engine
	{
		internal static List<(float time, MonoBehaviour behaviour, string method)> invokes = new List<(float, MonoBehaviour, string)>();

		public static void Frame(float deltaTime)
		{
			Time.time += deltaTime * Time.timeScale;
			foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
			{
				invokes.Remove(due);
				if (due.behaviour)
					Call(due.behaviour, due.method);
			}
			MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToArray();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (string step in new[] { "FixedUpdate", "Update", "LateUpdate" })
				foreach (MonoBehaviour behaviour in behaviours)
					if (behaviour)
						Call(behaviour, step);
		}

		public static void LoadScene()
		{
			foreach (GameObject g in GameObject.scene.Where(g => !g.kept).ToList())
				Object.Destroy(g);
		}

		static void Call(MonoBehaviour behaviour, string method)
		{
			behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
	}
}
