// Stand-in for the Unity engine: what src/ uses, and the engine's part that example/ needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z);

	public struct Quaternion { }

	public class Object
	{
		public string name;
		/// <summary>
		/// Removes the object at once, whereas Unity destroys it only after the current Update
		/// loop.
		/// </summary>
		public static void Destroy(Object obj) => SceneManager.objects.Remove(obj as GameObject);

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// Only name and tag are copied, with no components, whereas Unity's Instantiate clones
			// every component.
			var copy = new GameObject { name = original.name, tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static T FindObjectOfType<T>() => SceneManager.objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		public string tag;
		public readonly Transform transform = new();
		internal readonly List<Component> components = new();
		public GameObject() => SceneManager.objects.Add(this);

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName, params object[] values)
		{
			foreach (var component in components)
				component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, values);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale;
	}

	public class MonoBehaviour : Component
	{
		static readonly List<(GameObject owner, IEnumerator routine, float wake)> routines = new();
		static float time;
		public void StartCoroutine(IEnumerator routine) => Resume(gameObject, routine);

		static void Resume(GameObject owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine, time + ((WaitForSeconds)routine.Current).seconds));
		}

		// One frame: Update on each object, then the coroutines whose wait has passed.
		public static void Frame(float deltaTime)
		{
			time += deltaTime;
			foreach (var o in SceneManager.objects.ToArray())
				o.SendMessage("Update");
			foreach (var r in routines.ToArray())
			{
				var inScene = SceneManager.objects.Contains(r.owner);
				if (inScene && time < r.wake)
					continue;
				routines.Remove(r);
				if (inScene)
					Resume(r.owner, r.routine);
			}
		}
	}

	public record WaitForSeconds(float seconds);

	public class Collider : Component { }

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("Plays " + clip.name);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static event Action quitting;
		public static void Quit() => quitting?.Invoke();
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent { }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Transform rectTransform => transform;
	}
}

namespace UnityEngine.SceneManagement
{
	public class Scene
	{
		public string name;
		public GameObject[] GetRootGameObjects() => SceneManager.objects.ToArray();
	}

	public static class SceneManager
	{
		static Scene active = new();
		internal static readonly List<GameObject> objects = new();
		public static readonly Dictionary<string, Action> BuildSettings = new();

		public static Scene GetActiveScene() => active;

		public static void LoadScene(string sceneName)
		{
			if (!BuildSettings.TryGetValue(sceneName, out var build))
			{
				Console.Error.WriteLine($"Scene '{sceneName}' is not in the build settings.");
				return;
			}
			// The scene is swapped at once, whereas Unity's LoadScene finishes on the next frame.
			active = new Scene { name = sceneName };
			objects.Clear();
			build();
		}
	}
}
