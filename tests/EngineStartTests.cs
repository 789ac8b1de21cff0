using System;
using System.IO;
using UnityEngine;
using Xunit;

public class EngineStartTests : EngineTest
{
	[Fact]
	public void StartUpPublishesTheEngineAndItsSettings()
	{
		// The stored cursor speed is read back at start-up.
		PlayerPrefs.SetFloat("USER_CURSOR_VIRTUAL_SPEED", 2);
		Application.isEditor = true;
		Engine engine = LoadEngine(setup => setup.debug.usingIpad = true);
		Assert.Same(engine, Engine.com);
		Assert.False(Screen.showCursor);
		Assert.Equal(2, engine.cursor.userVirtualSpeed);
		Assert.Equal("/Profile_Slot_1", Engine.saveSlot);
		Assert.Equal("/Profile_Slot_1", engine.debug.saveSlot);
		Assert.Same(engine.buildSettings.options, Engine.options);
		Assert.True(Engine.iPadDevice);
		Input.joystickNames = new[] { "Pad" };
		EngineHost.RunFrame();
		Assert.Equal(1, engine.cursor.joystickCount);
		// The joystick count isn't refreshed every frame: 50 frames later it still shows one pad,
		// but by 110 frames it shows two.
		Input.joystickNames = new[] { "Pad", "Pad" };
		RunFrames(50);
		Assert.Equal(1, engine.cursor.joystickCount);
		RunFrames(60);
		Assert.Equal(2, engine.cursor.joystickCount);
	}

	[Fact]
	public void ATemplateEngineWritesTheMonetizationSettingsThatOtherEnginesReadBack()
	{
		// A template Engine resets this counter to 0.
		PlayerPrefs.SetInt("MTZN_VA_COUNT", 5);
		LoadEngine(template =>
		{
			template.monitization.setupMonitzationTemplateOnThisScene = true;
			template.monitization.neverShowVungleAds = true;
			template.monitization.showVideoAdsEveryXScenes = 4;
			template.monitization.vungleWontCountTheseScenes = new[] { "Menu", "Shop" };
			template.monitization.gameRequiresInternet = false;
		});
		// The excluded scene names are stored joined with "|".
		Assert.Equal("Menu|Shop", PlayerPrefs.GetString("MTZN_VA_WCTS"));
		Assert.Equal(0, PlayerPrefs.GetInt("MTZN_VA_COUNT"));
		EngineMonitization read = LoadEngine(level: "Next").monitization;
		Assert.True(read.neverShowVungleAds);
		Assert.Equal(4, read.showVideoAdsEveryXScenes);
		Assert.Equal(new[] { "Menu", "Shop" }, read.vungleWontCountTheseScenes);
		// These key lists are not set by the template, yet the reading Engine still holds one
		// purchase key in each.
		Assert.Equal(new[] { "IAP_NO_VIDEO_ADS" }, read.removeVideoAdsIfAnyOfTheseKeysExist);
		Assert.False(read.gameRequiresInternet);
		Assert.Equal(new[] { "IAP_ALLOW_OFFLINE_PLAY" }, read.allowOfflinePlayIfAnyOfTheseKeysExist);
	}

	[Fact]
	public void AListedPurchaseKeyTurnsAdsOffAndAllowsOfflinePlay()
	{
		LoadEngine(template => template.monitization.setupMonitzationTemplateOnThisScene = true);
		EngineMonitization unpaid = LoadEngine(level: "Unpaid").monitization;
		Assert.False(unpaid.neverShowVungleAds);
		Assert.True(unpaid.gameRequiresInternet);
		// Once these purchase keys exist, a later Engine turns ads off and no longer requires the
		// internet, whatever the template stored.
		PlayerPrefs.SetInt("IAP_NO_VIDEO_ADS", 1);
		PlayerPrefs.SetInt("IAP_ALLOW_OFFLINE_PLAY", 1);
		EngineMonitization paid = LoadEngine(level: "Paid").monitization;
		Assert.True(paid.neverShowVungleAds);
		Assert.False(paid.gameRequiresInternet);
	}

	[Theory]
	[InlineData(RuntimePlatform.LinuxPlayer, ENGINEBUILD.DESKTOP, 0.02f)]
	[InlineData(RuntimePlatform.Android, ENGINEBUILD.MOBILE, 0.04f)]
	[InlineData(RuntimePlatform.IPhonePlayer, ENGINEBUILD.MOBILE, 0.04f)]
	public void TheBuildIsDetectedFromThePlatform(RuntimePlatform platform, ENGINEBUILD build, float fixedDeltaTime)
	{
		Application.platform = platform;
		Engine engine = LoadEngine();
		Assert.Equal(build, Engine.build);
		Assert.Equal(build, engine.currentBuild);
		// A mobile build is expected to double the fixed step to 0.04.
		Assert.Equal(fixedDeltaTime, Time.fixedDeltaTime);
	}

	[Fact]
	public void InTheEditorATemplateEngineForcesTheBuildThatOtherEnginesReadBack()
	{
		Application.isEditor = true;
		LoadEngine(template =>
		{
			template.buildTemplate = true;
			template.buildSettings.simulator = ENGINEBUILD.MOBILE;
		});
		Assert.Equal(ENGINEBUILD.MOBILE, Engine.build);
		// The forced build is stored by its enum name.
		Assert.Equal("MOBILE", PlayerPrefs.GetString("ENGINE_SIMULATOR"));
		Engine other = LoadEngine(level: "Next");
		Assert.Equal(ENGINEBUILD.MOBILE, Engine.build);
		Assert.Equal(ENGINEBUILD.MOBILE, other.buildSettings.simulator);
		// In the editor the fixed step stays 0.02 even though the build is mobile.
		Assert.Equal(0.02f, Time.fixedDeltaTime);
		Application.isEditor = false;
		LoadEngine(level: "Player");
		// Outside the editor the stored build is ignored, and the Linux platform gives DESKTOP.
		Assert.Equal(ENGINEBUILD.DESKTOP, Engine.build);
	}

	[Theory]
	[InlineData(256, 0, ENGINELEVEL.LOW, ENGINELEVEL.LOW, 5)]
	[InlineData(500, 1, ENGINELEVEL.STANDARD, ENGINELEVEL.HIGH, 10)]
	[InlineData(700, 2, ENGINELEVEL.STANDARD, ENGINELEVEL.HIGH, 10)]
	[InlineData(1000, 3, ENGINELEVEL.HIGH, ENGINELEVEL.HIGH, 10)]
	[InlineData(2048, 4, ENGINELEVEL.HIGH, ENGINELEVEL.HIGH, 10)]
	public void VideoMemoryChoosesTheQualityProfile(int memory, int quality, ENGINELEVEL particles, ENGINELEVEL actorLOD, float limbDuration)
	{
		SystemInfo.graphicsMemorySize = memory;
		// Starting at 5 shows that the Engine sets the quality level, instead of keeping it.
		// Memory of 256 gives 0 and LOW particles, 500 gives 1, 700 gives 2, 1000 gives 3, and
		// 2048 gives 4.
		QualitySettings.level = 5;
		LoadEngine(Optimizing);
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(4, Physics.solverIterationCount);
		Assert.Equal(quality, QualitySettings.GetQualityLevel());
		Assert.Equal(particles, Engine.options.particles);
		Assert.Equal(actorLOD, Engine.options.actorLOD);
		Assert.Equal(ENGINELEVEL.HIGH, Engine.options.shaders);
		Assert.Equal(limbDuration, Engine.options.limbDuration);
	}

	[Theory]
	[InlineData(MOBILEDEVICE.NONE, 5, ENGINELEVEL.STANDARD)]
	[InlineData(MOBILEDEVICE.IPOD4, 0, ENGINELEVEL.LOW)]
	[InlineData(MOBILEDEVICE.IPHONE4S, 1, ENGINELEVEL.HIGH)]
	[InlineData(MOBILEDEVICE.IPAD3, 2, ENGINELEVEL.HIGH)]
	public void InTheEditorTheSimulatedDeviceChoosesTheQualityProfile(MOBILEDEVICE device, int quality, ENGINELEVEL actorLOD)
	{
		Application.isEditor = true;
		QualitySettings.level = 5;
		LoadEngine(engine =>
		{
			Optimizing(engine);
			engine.debug.simulateMobile = device;
		});
		// With no simulated device the Engine leaves the quality level at 5.
		Assert.Equal(quality, QualitySettings.GetQualityLevel());
		Assert.Equal(actorLOD, Engine.options.actorLOD);
	}

	[Fact]
	public void AndroidHasItsOwnProfileAndHonoursTheCustomQuality()
	{
		Application.platform = RuntimePlatform.Android;
		SystemInfo.graphicsMemorySize = 256;
		QualitySettings.level = 5;
		LoadEngine(Optimizing);
		// The same 256 MB that gives quality 0 on desktop gives 2 on Android, with STANDARD
		// particles and HIGH actor LOD.
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.Equal(ENGINELEVEL.STANDARD, Engine.options.particles);
		Assert.Equal(ENGINELEVEL.HIGH, Engine.options.actorLOD);
		// A stored custom quality overrides the Android profile on the next load.
		PlayerPrefs.SetInt("CUSTOM_GRAPHICS_QUALITY", 1);
		LoadEngine(Optimizing, "Next");
		Assert.Equal(1, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void AParticleObjectIsRemovedAtALevelItIsMarkedFor()
	{
		// 256 MB selects the LOW particle level, so one frame removes only the object marked
		// deleteOnLow.
		SystemInfo.graphicsMemorySize = 256;
		LoadEngine(engine =>
		{
			Optimizing(engine);
			new GameObject("Sparks").AddComponent<PerObjectParticleSetup>().deleteOnLow = true;
			new GameObject("Smoke").AddComponent<PerObjectParticleSetup>().deleteOnStandard = true;
		});
		EngineHost.RunFrame();
		Assert.Null(GameObject.Find("Sparks"));
		Assert.NotNull(GameObject.Find("Smoke"));
	}

	[Fact]
	public void AShaderObjectGetsTheShaderSetForTheShaderLevel()
	{
		Shader standard = new Shader();
		Shader kept = new Shader();
		Renderer set = null;
		Renderer unset = null;
		LoadEngine(engine =>
		{
			set = ShaderObject(setup => setup.standardShader = standard);
			unset = ShaderObject(setup => setup.highShader = new Shader());
			unset.material.shader = kept;
		});
		// Without Optimizing, the shader level is STANDARD. An object with no standard shader
		// keeps the shader its material already had.
		Assert.Equal(ENGINELEVEL.STANDARD, Engine.options.shaders);
		Assert.Same(standard, set.material.shader);
		Assert.Same(kept, unset.material.shader);
	}

	[Fact]
	public void TheCursorSpeedIsStoredForTheNextStart()
	{
		LoadEngine().SetCursorVirtualSpeed(3);
		Assert.Equal(3, LoadEngine(level: "Next").cursor.userVirtualSpeed);
	}

	[Fact]
	public void JoystickDetectionCountsAndLogsTheJoysticks()
	{
		Engine engine = LoadEngine(setup => setup.debug.joysticks = true);
		Input.joystickNames = new[] { "Pad A", "Pad B" };
		// The log numbers joysticks from 1, so the second pad appears as "Joystick 2".
		string log = Output(engine.UpdateJoysticks);
		Assert.Equal(2, engine.cursor.joystickCount);
		Assert.Contains("ENGINE: Detected Joystick 2: Pad B", log);
		Input.joystickNames = new string[0];
		Assert.Contains("ENGINE: No Joysticks detected", Output(engine.UpdateJoysticks));
	}

	[Fact]
	public void TheEngineSavesWhenItGoesAndCollectsGarbageEvery30Frames()
	{
		// Deleting the file first means the text read back can only come from this run's save.
		File.Delete("PlayerPrefs.txt");
		LoadEngine();
		// The value is saved under the slot-prefixed key PROFILE_SLOT_1_XP, and Save writes it as
		// key, tab, value.
		Engine.SetInt("XP", 3);
		int collections = GC.CollectionCount(2);
		RunFrames(30);
		Assert.True(GC.CollectionCount(2) > collections);
		// Loading another level destroys the Engine, and the file is expected to hold the save by
		// then.
		Application.LoadLevel("Next");
		Assert.Contains("PROFILE_SLOT_1_XP\t3", File.ReadAllText("PlayerPrefs.txt"));
	}

	private static void Optimizing(Engine engine)
	{
		engine.levelSettings.optimizeGraphics = true;
		engine.levelSettings.changeQualitySettings = true;
	}

	private static Renderer ShaderObject(Action<PerObjectShaderSetup> setup)
	{
		// The renderer must sit on the same object, because Setup finds it there with
		// GetComponent.
		GameObject wall = new GameObject("Wall") { tag = "PerObjectShaderSetup" };
		Renderer renderer = wall.AddComponent<Renderer>();
		setup(wall.AddComponent<PerObjectShaderSetup>());
		return renderer;
	}
}
