// Stand-in for the Unity engine, not the engine: the device, platform, input, time and log
// classes. Device and platform values are plain settable statics with a desktop player's defaults.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static bool isEditor;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate = -1;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string loadedLevelName = "";

		// Removes every object that DontDestroyOnLoad does not keep, then builds and awakes the level's content.
		public static void LoadLevel(string name)
		{
			EngineHost.LoadLevel(name);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			EngineHost.LoadLevel(name);
			return new AsyncOperation { isDone = true };
		}
	}

	public static class SystemInfo
	{
		public static DeviceType deviceType = DeviceType.Desktop;
		public static int graphicsMemorySize = 2048;
		public static int graphicsShaderLevel = 50;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static bool showCursor = true;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool[] mouseButtonsDown = new bool[3];
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static string[] joystickNames = new string[0];

		public static bool GetMouseButtonDown(int button)
		{
			return mouseButtonsDown[button];
		}

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static string[] GetJoystickNames()
		{
			return joystickNames;
		}
	}

	public static class QualitySettings
	{
		public static int level = 3;

		public static int GetQualityLevel()
		{
			return level;
		}

		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = index;
		}
	}

	public static class Physics
	{
		public static int solverIterationCount = 6;
	}

	// Draws nothing: it keeps the last rect and texture drawn.
	public static class GUI
	{
		public static int depth;
		public static Rect drawnRect;
		public static Texture drawnTexture;

		public static void DrawTexture(Rect position, Texture image)
		{
			drawnRect = position;
			drawnTexture = image;
		}
	}

	// Game time: each frame that EngineHost runs moves it on by deltaTime.
	public static class Time
	{
		public static int frameCount;
		public static float deltaTime = 0.02f;
		public static float realtimeSinceStartup;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Resources
	{
		// What the host registered under that path, else null.
		public static Object Load(string path)
		{
			Object asset;
			return EngineHost.resources.TryGetValue(path, out asset) ? asset : null;
		}
	}
}
