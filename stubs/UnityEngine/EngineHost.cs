// Stand-in for the Unity engine, not the engine: the player's own part, which the scripts never
// see. The host program registers the content of its scenes and its Resources prefabs here,
// loads a first level with Application.LoadLevel and runs the frames with RunFrame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		// The objects of the running scene; a prefab kept for Resources is not among them.
		internal static List<GameObject> objects = new List<GameObject>();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		private static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		private static List<Routine> routines = new List<Routine>();
		private static List<Routine> repeats = new List<Routine>();

		private class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator steps;
			public int frame;
			public float time;
			public float rate;
		}

		// What building the level of that name puts into the scene, as its inspector would hold it.
		public static void RegisterLevel(string levelName, Action buildContent)
		{
			levels[levelName] = buildContent;
		}

		// Keeps a prefab for Resources.Load; it leaves the scene and is never awake.
		public static void RegisterResource(string path, GameObject prefab)
		{
			objects.Remove(prefab);
			resources[path] = prefab;
		}

		// Removes every object, kept ones too, and every registration.
		public static void Reset()
		{
			foreach (GameObject gameObject in objects.ToArray())
			{
				Object.Destroy(gameObject);
			}
			levels.Clear();
			resources.Clear();
		}

		internal static void LoadLevel(string levelName)
		{
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (!gameObject.kept)
				{
					Object.Destroy(gameObject);
				}
			}
			Application.loadedLevelName = levelName;
			Action buildContent;
			if (levels.TryGetValue(levelName, out buildContent))
			{
				buildContent();
			}
			foreach (GameObject gameObject in objects.ToArray())
			{
				Awake(gameObject);
			}
		}

		internal static void Awake(GameObject gameObject)
		{
			foreach (Component component in gameObject.components.ToArray())
			{
				if (!component.awake && !gameObject.destroyed)
				{
					component.awake = true;
					FillSerializedFields(component);
					Send(component, "Awake", null, out _);
				}
			}
		}

		// One frame: Start for new behaviours, due InvokeRepeating calls, Update, the coroutines
		// that waited a frame or their WaitForSeconds, then OnGUI.
		public static void RunFrame()
		{
			Time.frameCount++;
			Time.realtimeSinceStartup += Time.deltaTime;
			foreach (GameObject gameObject in objects.ToArray())
			{
				Awake(gameObject);
			}
			MonoBehaviour[] behaviours = objects.SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.started && !behaviour.gameObject.destroyed)
				{
					behaviour.started = true;
					object steps;
					Send(behaviour, "Start", null, out steps);
					if (steps is IEnumerator)
					{
						StartCoroutine(behaviour, null, (IEnumerator)steps);
					}
				}
			}
			foreach (Routine repeat in repeats.ToArray())
			{
				if (repeats.Contains(repeat) && Time.realtimeSinceStartup >= repeat.time)
				{
					repeat.time += repeat.rate;
					Send(repeat.owner, repeat.name, null, out _);
				}
			}
			Broadcast(behaviours, "Update");
			foreach (Routine routine in routines.ToArray())
			{
				if (routines.Contains(routine) && routine.frame < Time.frameCount && Time.realtimeSinceStartup >= routine.time)
				{
					Step(routine);
				}
			}
			Broadcast(behaviours, "OnGUI");
		}

		private static void Broadcast(MonoBehaviour[] behaviours, string methodName)
		{
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.gameObject.destroyed)
				{
					Send(behaviour, methodName, null, out _);
				}
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, string name, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, name = name, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		private static void Step(Routine routine)
		{
			if (!routine.steps.MoveNext() || !routines.Contains(routine))
			{
				routines.Remove(routine);
				return;
			}
			routine.frame = Time.frameCount;
			WaitForSeconds seconds = routine.steps.Current as WaitForSeconds;
			routine.time = Time.realtimeSinceStartup + (seconds != null ? seconds.seconds : 0);
		}

		// Stops the owner's coroutines started under that name; with no name, all of them and its InvokeRepeating calls.
		internal static void Stop(Component owner, string name)
		{
			routines.RemoveAll(routine => routine.owner == owner && (name == null || routine.name == name));
			if (name == null)
			{
				repeats.RemoveAll(repeat => repeat.owner == owner);
			}
		}

		internal static void InvokeRepeating(MonoBehaviour owner, string methodName, float time, float repeatRate)
		{
			repeats.Add(new Routine { owner = owner, name = methodName, time = Time.realtimeSinceStartup + time, rate = repeatRate });
		}

		// Calls the component's method of that name, with the value if it takes one; false if it has none.
		internal static bool Send(Component component, string methodName, object value, out object result)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			result = method == null ? null : method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 1 ? new object[] { value } : null, null);
			return method != null;
		}

		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			return type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(field => (field.Attributes & FieldAttributes.NotSerialized) == 0);
		}

		// As the engine's serializer does: a null [Serializable] class field gets a new instance, a null
		// array an empty one and a null string "", down through those classes and arrays.
		internal static void FillSerializedFields(object target)
		{
			foreach (FieldInfo field in SerializedFields(target.GetType()))
			{
				Type type = field.FieldType;
				object value = field.GetValue(target);
				if (value == null)
				{
					value = type == typeof(string) ? "" : type.IsArray ? Array.CreateInstance(type.GetElementType(), 0) : IsSerializedClass(type) ? Activator.CreateInstance(type) : null;
					field.SetValue(target, value);
				}
				if (IsSerializedClass(type))
				{
					FillSerializedFields(value);
				}
				else if (type.IsArray && IsSerializedClass(type.GetElementType()))
				{
					foreach (object item in (Array)value)
					{
						if (item != null)
						{
							FillSerializedFields(item);
						}
					}
				}
			}
		}

		private static bool IsSerializedClass(Type type)
		{
			return type.IsClass && type != typeof(string) && !type.IsArray && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(type);
		}
	}
}
