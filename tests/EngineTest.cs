using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's scene, PlayerPrefs and the scripts' statics: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene with no keys and a desktop player's device values.
public abstract class EngineTest : IDisposable
{
	protected EngineTest()
	{
		Dispose();
		PlayerPrefs.DeleteAll();
	}

	public void Dispose()
	{
		EngineHost.Reset();
		Application.isEditor = false;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		SystemInfo.graphicsMemorySize = 2048;
		Screen.showCursor = true;
		Time.fixedDeltaTime = 0.02f;
		Input.mousePosition = Vector3.zero;
		Input.axes.Clear();
		Input.joystickNames = new string[0];
	}

	// Loads a level holding one Engine, set up as its inspector would be, and returns it awake.
	protected static Engine LoadEngine(Action<Engine> setup = null, string level = "Level")
	{
		Engine engine = null;
		EngineHost.RegisterLevel(level, () =>
		{
			engine = new GameObject("Engine").AddComponent<Engine>();
			setup?.Invoke(engine);
		});
		Application.LoadLevel(level);
		return engine;
	}

	protected static void RunFrames(int count)
	{
		for (int frame = 0; frame < count; frame++)
		{
			EngineHost.RunFrame();
		}
	}

	// What the action writes to standard output.
	protected static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}

// Receives the messages that the scripts send to other objects.
public class Receiver : MonoBehaviour
{
	public static int levelsLoaded;
	public string slot;

	public void UpdateEngineSlot(string slot)
	{
		this.slot = slot;
	}

	public void LevelLoaded()
	{
		levelsLoaded++;
	}
}
