// Stand-in for the Unity engine, not the engine: the objects of a scene and their components.
// Objects live in EngineHost's scene; Destroy removes them at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Removes a game object from the scene, calls OnDestroy on its components and stops their coroutines.
		public static void Destroy(Object obj)
		{
			GameObject target = obj as GameObject;
			if (target == null || target.destroyed)
			{
				return;
			}
			target.destroyed = true;
			EngineHost.objects.Remove(target);
			foreach (Component component in target.components)
			{
				EngineHost.Stop(component, null);
				if (component.awake)
				{
					EngineHost.Send(component, "OnDestroy", null, out _);
				}
			}
		}

		// Copies a prefab game object into the scene and awakes the copy at once. References to the
		// prefab or its components point at the copy and its components.
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			List<Component> made = new List<Component> { copy.transform };
			for (int i = 1; i < source.components.Count; i++)
			{
				made.Add(copy.AddComponent(source.components[i].GetType()));
			}
			for (int i = 0; i < made.Count; i++)
			{
				foreach (FieldInfo field in EngineHost.SerializedFields(made[i].GetType()))
				{
					object value = field.GetValue(source.components[i]);
					int index = source.components.IndexOf(value as Component);
					field.SetValue(made[i], value == source ? copy : index >= 0 ? made[index] : value);
				}
			}
			EngineHost.Awake(copy);
			return copy;
		}

		// Keeps a game object through level loads.
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool destroyed;
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			EngineHost.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			EngineHost.FillSerializedFields(component);
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(component => type.IsInstanceOfType(component));
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		// Calls the method of that name on every component that has one, with the value if it takes one.
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				received |= EngineHost.Send(component, methodName, value, out _);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name)
		{
			return EngineHost.objects.Find(gameObject => gameObject.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return EngineHost.objects.FindAll(gameObject => gameObject.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		internal bool awake;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		// Runs the named method as a coroutine, passing the value only if the method takes one.
		public void StartCoroutine(string methodName, object value = null)
		{
			object steps;
			EngineHost.Send(this, methodName, value, out steps);
			EngineHost.StartCoroutine(this, methodName, (IEnumerator)steps);
		}

		public void StopCoroutine(string methodName)
		{
			EngineHost.Stop(this, methodName);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineHost.InvokeRepeating(this, methodName, time, repeatRate);
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Camera : Behaviour
	{
		public static Camera main;
		public RenderingPath renderingPath;
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Shader shader;
	}

	public class Shader : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}
}
