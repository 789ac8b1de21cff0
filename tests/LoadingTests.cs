/*
 * Drives level loads through the static Engine calls and Program.Load against the host's
 * registered content. Each test checks what a load leaves behind: the stored level keys, the
 * loading-screen clone, the static loading flags and the log lines. A load that reaches the ad
 * counter passes through the ad scene before the level. An unreachable network sends the load to
 * RequiresInternet unless the purchase keys allow offline play.
 */
using UnityEngine;
using Xunit;

// Loads go through the example host's own content: the launch scene's template Engine, the
// loading-screen prefab and the ad scene.
public class LoadingTests : EngineTest
{
	public LoadingTests()
	{
		// Content must be registered before the launch scene can load; the base constructor has
		// already reset the host and deleted every key.
		Program.RegisterContent();
		Application.LoadLevel(Program.LaunchScene);
	}

	[Fact]
	public void LoadLevelStoresTheLevelForThePlayLevelsAndRaisesTheLoadingScreen()
	{
		Engine.LoadLevelWithPositionCode("The Street", "GATE");
		Assert.Equal("The Street", PlayerPrefs.GetString("LOADLEVEL"));
		// Both the bare LOADLEVEL key and the profile-prefixed one read by Engine.GetString take
		// the level here; loading ChooseProfile below updates only the bare key.
		Assert.Equal("The Street", Engine.GetString("LOADLEVEL"));
		Assert.Equal("GATE", Engine.GetString("LOADLEVEL_PLAYERSTARTPOSITION"));
		Assert.NotNull(GameObject.Find("InitiateLoadingScreen(Clone)"));
		Engine.LoadLevel("ChooseProfile");
		Assert.Equal("ChooseProfile", PlayerPrefs.GetString("LOADLEVEL"));
		Assert.Equal("The Street", Engine.GetString("LOADLEVEL"));
		Engine.LoadLevel("The Box");
		Assert.Equal("", Engine.GetString("LOADLEVEL_PLAYERSTARTPOSITION"));
	}

	[Fact]
	public void WithoutTheLoadingScreenPrefabLoadLevelSaysSo()
	{
		EngineHost.Reset();
		Assert.Contains("ENGINE: Couldn't find the Loader GameObject!", Output(() => Engine.LoadLevel("The Street")));
	}

	[Fact]
	public void EveryThirdCountedLoadPlaysTheAdBeforeTheLevel()
	{
		((GameObject)Resources.Load("Loading/InitiateLoadingScreen")).AddComponent<Receiver>();
		// The counter is static and outlives earlier tests; the Receiver on the prefab counts one
		// LevelLoaded message per load, so four loads give 4 even though one passed through the
		// ad.
		Receiver.levelsLoaded = 0;
		string log = Output(() =>
		{
			Assert.Equal("The Street", Program.Load("The Street"));
			Assert.Equal("ChooseProfile", Program.Load("ChooseProfile"));
			Assert.Equal("The Box", Program.Load("The Box"));
		});
		Assert.DoesNotContain("Vungle Ads Scene", log);
		log = Output(() => Assert.Equal("Return To TWM", Program.Load("Return To TWM")));
		Assert.Contains("POST BRUTAL LOAD LEVEL - Loading Vungle Ads Scene ...", log);
		Assert.Contains("VUNGLE STAND-IN", log);
		Assert.Contains("POST BRUTAL LOAD LEVEL - Vungle Ad has completed!", log);
		Assert.Equal(4, Receiver.levelsLoaded);
		Assert.False(PlayerPrefs.HasKey("LOADLEVEL"));
		Assert.False(PostBrutalLoadLevel.loading);
		Assert.Null(GameObject.Find("InitiateLoadingScreen(Clone)"));
		Assert.DoesNotContain("Vungle Ads Scene", Output(() => Program.Load("The Street")));
	}

	[Fact]
	public void WithoutAFadeRendererTheLoadStillFinishes()
	{
		((PostBrutalLoadLevel)((GameObject)Resources.Load("Loading/InitiateLoadingScreen")).GetComponent(typeof(PostBrutalLoadLevel))).fadeToBlack = null;
		Assert.Equal("The Street", Program.Load("The Street"));
		Assert.False(PostBrutalLoadLevel.loading);
		Assert.Null(GameObject.Find("InitiateLoadingScreen(Clone)"));
	}

	[Fact]
	public void WithInternetRequiredAndUnreachableTheLoadGoesToRequiresInternet()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.Equal("RequiresInternet", Program.Load("The Street"));
		Assert.Null(GameObject.Find("InitiateLoadingScreen(Clone)"));
	}

	[Fact]
	public void ListedPurchaseKeysTurnTheAdsOffAndAllowOfflinePlay()
	{
		PlayerPrefs.SetInt("IAP_NO_VIDEO_ADS", 1);
		PlayerPrefs.SetInt("IAP_ALLOW_OFFLINE_PLAY", 1);
		// With the counter at 2 this load would pass through the ad, and the unreachable network
		// would send it to RequiresInternet; the two bare purchase keys stop both.
		PlayerPrefs.SetInt("MTZN_VA_COUNT", 2);
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.Contains("Engine is set to never show ads", Output(() => Assert.Equal("The Street", Program.Load("The Street"))));
	}

	[Fact]
	public void LosingTheNetworkWhileTheAdPlaysGoesToRequiresInternet()
	{
		PlayerPrefs.SetInt("MTZN_VA_COUNT", 2);
		Engine.LoadLevel("The Street");
		// Frames run until the ad scene starts waiting, capped at 1000 so a stalled load ends the
		// loop instead of hanging.
		for (int frame = 0; frame < 1000 && !PostBrutalLoadLevel.waitingForVungleAdsToFinish; frame++)
		{
			EngineHost.RunFrame();
		}
		Assert.Equal("PlayVungleAds", Application.loadedLevelName);
		Application.internetReachability = NetworkReachability.NotReachable;
		RunFrames(2);
		Assert.Equal("RequiresInternet", Application.loadedLevelName);
		Assert.False(PostBrutalLoadLevel.waitingForVungleAdsToFinish);
		Assert.Null(GameObject.Find("InitiateLoadingScreen(Clone)"));
	}

	[Fact]
	public void AnEmptyLevelNameLoadsTheDefaultLevel()
	{
		Assert.Equal("ChooseProfile", Program.Load(""));
	}
}
