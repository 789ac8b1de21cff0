// Example host program: plays the engine's part for the scripts. It registers the launch scene,
// the loading-screen prefab and the ad scene with the engine stand-in, loads the launch scene,
// then loads each level named on the command line (none: "ChooseProfile").
using System;
using UnityEngine;

public static class Program
{
	public const string LaunchScene = "LaunchScreen";

	public static void Main(string[] args)
	{
		RegisterContent();
		Application.LoadLevel(LaunchScene);
		foreach (string level in args.Length > 0 ? args : new string[] { "ChooseProfile" })
		{
			Console.WriteLine("Level loaded: " + Load(level));
		}
	}

	// The content of the launch and ad scenes and the loading-screen prefab, as their inspectors would hold it.
	public static void RegisterContent()
	{
		EngineHost.RegisterLevel(LaunchScene, () =>
		{
			Engine engine = new GameObject("Engine").AddComponent<Engine>();
			engine.monitization.setupMonitzationTemplateOnThisScene = true;
			engine.levelSettings.optimizeGraphics = true;
		});
		GameObject loader = new GameObject("InitiateLoadingScreen");
		PostBrutalLoadLevel loadingScreen = loader.AddComponent<PostBrutalLoadLevel>();
		loadingScreen.fadeToBlack = loader.AddComponent<Renderer>();
		loadingScreen.uiText = loader;
		EngineHost.RegisterResource("Loading/InitiateLoadingScreen", loader);
		EngineHost.RegisterLevel("PlayVungleAds", () => new GameObject("_VungleForWelleNex").AddComponent<VungleAdStandIn>());
	}

	// Loads the level through the Engine and runs frames until the loading screen is done; gives up after 5000 frames.
	public static string Load(string level)
	{
		Engine.LoadLevel(level);
		int frames = 0;
		do
		{
			EngineHost.RunFrame();
			frames++;
		}
		while (PostBrutalLoadLevel.loading && frames < 5000);
		return Application.loadedLevelName;
	}
}
