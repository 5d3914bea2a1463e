// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members that the game's scripts call, plus what the
// stand-in player loop (Player.cs) needs to run them. Not Unity's code.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null);
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T found)
					return found;
			return null;
		}

		// The scenes here have no hierarchy, so the children are the object itself.
		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponent<T>();
		}

		public static GameObject Find(string name)
		{
			return Player.objects.Find(o => o.active && o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Calls the named method after the given seconds of scaled time.
		public void Invoke(string methodName, float time)
		{
			Player.invokes.Add((this, methodName, Time.time + time));
		}

		public bool IsInvoking(string methodName)
		{
			return Player.invokes.Exists(i => i.behaviour == this && i.method == methodName);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Player.StartCoroutine(routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		public void Translate(float x, float y, float z)
		{
			position += rotation * new Vector3(x, y, z);
		}
	}
}
