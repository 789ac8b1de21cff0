/*
 * Reads ad and connectivity settings from PlayerPrefs in Awake, then runs Start as a coroutine on
 * an object that survives scene loads. Start fades a black renderer out and waits. If internet is
 * required but unreachable, it jumps to the RequiresInternet scene. Otherwise it counts this load
 * in a stored counter, and once the counter reaches the threshold it loads the ad scene and waits
 * until the static waitingForVungleAdsToFinish flag is cleared. It then loads the LOADLEVEL pref
 * or the default level and starts FadeIn, which chains into FinalFadeOut; that clears both static
 * flags and destroys the object. Awake must fill the cached settings before Start reads them.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class PostBrutalLoadLevel : MonoBehaviour
{
	/// <summary>
	/// Filled in Awake and read in Start; any field whose pref key is absent keeps the default
	/// EngineMonitization gives it.
	/// </summary>
	private EngineMonitization cacheMonitization = new EngineMonitization();
	[NonSerialized]
	public static bool loading;
	[NonSerialized]
	public static bool waitingForVungleAdsToFinish;
	public string defaultLevelToLoad = "ChooseProfile";
	
	public Renderer fadeToBlack;
	public GameObject uiText;
	public float initialDelay = 2f;
	public float fadeMultiplier = 0.5f;
	
	public GameObject objectToDeleteFirst;
	
	public virtual void Awake()
	{
		bool foundKey= true;
		// Each setting is overwritten only when its key exists.
		if (PlayerPrefs.HasKey( "MTZN_VA_NS")) // neverShowVungleAds
		{
			cacheMonitization.neverShowVungleAds = LoadBoolDirectly( "MTZN_VA_NS");
		}
		if (PlayerPrefs.HasKey( "MTZN_VA_XSCENES")) // showVideoAdsEveryXScenes
		{
			cacheMonitization.showVideoAdsEveryXScenes = PlayerPrefs.GetInt( "MTZN_VA_XSCENES");
		}
		
		string rawString;
		if (PlayerPrefs.HasKey( "MTZN_VA_WCTS")) // vungleWontCountTheseScenes
		{
			rawString = PlayerPrefs.GetString( "MTZN_VA_WCTS");
			// Lists are stored as one '|'-separated string; "A|B" splits into {"A","B"}, and
			// "|"[0] is the char '|'.
			cacheMonitization.vungleWontCountTheseScenes = rawString.Split("|"[0]);
		}
		string rawArray;
		if (PlayerPrefs.HasKey( "MTZN_VA_RVAIAOTKE")) // removeVideoAdsIfAnyOfTheseKeysExist
		{
			rawArray = PlayerPrefs.GetString( "MTZN_VA_RVAIAOTKE");
			cacheMonitization.removeVideoAdsIfAnyOfTheseKeysExist = rawArray.Split("|"[0]);
			if (cacheMonitization.removeVideoAdsIfAnyOfTheseKeysExist.Length > 0)
			{
				foreach (string key in cacheMonitization.removeVideoAdsIfAnyOfTheseKeysExist)
				{
					// foundKey is always true, so this is a plain HasKey test, and any one listed
					// key being present is enough to turn ads off.
					if (PlayerPrefs.HasKey(key)==foundKey)
					{
						if (!Application.isEditor)
						{
							Debug.Log( "ENGINE: Monitization Key Exists to disable Vungle Ads.");
						}
						cacheMonitization.neverShowVungleAds = true;
					}
				}
			}
		}
		if (PlayerPrefs.HasKey( "MTZN_NET_REQUIRED")) // requiresInternetAccess
		{
			cacheMonitization.gameRequiresInternet = LoadBoolDirectly( "MTZN_NET_REQUIRED");
		}
		
		if (PlayerPrefs.HasKey( "MTZN_NET_OFFLINEKEYS")) // allowOfflinePlayIfThesePrefsKeysExist
		{
			rawArray = PlayerPrefs.GetString( "MTZN_NET_OFFLINEKEYS");
			cacheMonitization.allowOfflinePlayIfAnyOfTheseKeysExist = rawArray.Split("|"[0]);
			if (cacheMonitization.allowOfflinePlayIfAnyOfTheseKeysExist.Length > 0)
			{
				foreach (string key in cacheMonitization.allowOfflinePlayIfAnyOfTheseKeysExist)
				{
					// Same rule as for ads: a single listed key present allows offline play even
					// when the internet pref says it is required.
					if (PlayerPrefs.HasKey(key) == foundKey)
					{
						if (!Application.isEditor)
						{
							Debug.Log( "ENGINE: Monitization Key Exists to allow offline Play.");
						}
						cacheMonitization.gameRequiresInternet = false;
					}
				}
			}
		}
	}
	
	public virtual bool LoadBoolDirectly( string key)
	{
		// Bools are stored as ints and only 1 reads as true; a missing key returns 0, so it reads
		// false.
		return (PlayerPrefs.GetInt(key)==1);
	}
	
	public virtual IEnumerator Start()
	{
		bool foundKey= true;
		// Keeps this object, its coroutines and the fade renderer's owner alive through the
		// LoadLevel calls below.
		DontDestroyOnLoad( gameObject);
		
		loading = true;
		if (fadeToBlack!=null)
		{
			// Forces the overlay fully opaque before fading out. Coroutines are started by name so
			// they can later be stopped by name.
			Color startColor = fadeToBlack.material.color;
			startColor.a = 1;
			fadeToBlack.material.color = startColor;
			StopCoroutine( "FadeIn");
			StartCoroutine( "FadeOut", 0);
		}
		
		yield return new WaitForSeconds( initialDelay);
		bool continueLoading = true;
		// Perform the logic to show an ad, etc.
		// Before we check and wait for Vungle Ads, we will check and see if the device is connected
		// to the internet -> If Not -> Jump To the "RequiresInternet" scene NO MATTER WHAT!
		if (cacheMonitization.gameRequiresInternet==foundKey && Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log( "POST BRUTAL LOAD LEVEL - Internet Disconnected while waiting for Ad, Switching to \"RequiresInternet\" Screen!");
			waitingForVungleAdsToFinish = false;
			loading = false;
			continueLoading = false;
			Application.LoadLevel("RequiresInternet");
			// Because continueLoading is false and this branch skips the else, no level load
			// follows the redirect.
			Destroy( gameObject);
		}
		else
		{
			// Else -> Continue to see if we need to show an ad and what happens
			if (PlayerPrefs.HasKey( "MTZN_VA_COUNT") && !cacheMonitization.neverShowVungleAds)
			{
				Debug.Log( "POST BRUTAL LOAD LEVEL - MTZN_VA_COUNT (Before Processing): "+PlayerPrefs.GetInt( "MTZN_VA_COUNT"));
				bool skipThisScene = false;
				// See if we can increment the MTZN_VA_COUNT variable or not based on the remote monitization
				// "MTZN_VA_WCTS" key values.  "MTZN_VA_WCTS" = "ScenenMame|LevelName"
				// Example "Level01|BossMonsterLevel02|Potions~mtznBrutalLDS|mtznCheckNet"
				if (cacheMonitization.vungleWontCountTheseScenes.Length > 0)
				{
					foreach (string key in cacheMonitization.vungleWontCountTheseScenes)
					{
						// Matches against the pending LOADLEVEL name, so a listed target scene is
						// not counted; loading "Level01" with the example list leaves the count
						// unchanged.
						if (PlayerPrefs.GetString("LOADLEVEL") == key)
						{
							skipThisScene = true;
						}
					}
				}
				if (!skipThisScene)
				{
					// With showVideoAdsEveryXScenes at 3 and a stored count of 2, this writes 3
					// and the check below loads the ad scene.
					int vaCount = PlayerPrefs.GetInt( "MTZN_VA_COUNT")+1;
					PlayerPrefs.SetInt( "MTZN_VA_COUNT", vaCount);
					Debug.Log( "POST BRUTAL LOAD LEVEL - Current Vungle Ad Scene Count: "+vaCount);
				}
				if (PlayerPrefs.GetInt( "MTZN_VA_COUNT") >= cacheMonitization.showVideoAdsEveryXScenes)
				{
					Debug.Log( "POST BRUTAL LOAD LEVEL - Loading Vungle Ads Scene ...");
					PlayerPrefs.SetInt( "MTZN_VA_COUNT", 0);
					// Loading the ad scene replaces the current scene; this object survives
					// because of DontDestroyOnLoad.
					var adsLvl = Application.LoadLevelAsync( "PlayVungleAds");
					while (!adsLvl.isDone)
					{
						yield return null;
					}
					// If the ad object is not in the loaded scene, no ad plays and loading goes
					// straight on to the target level.
					if (GameObject.Find("_VungleForWelleNex")!=null)
					{
						waitingForVungleAdsToFinish = true;
						Debug.Log( "POST BRUTAL LOAD LEVEL - Sending Message and waiting For Vungle Ads To Finish ...");
						var adObj = GameObject.Find("_VungleForWelleNex");
						// DontRequireReceiver suppresses the error if nothing handles PlayAd. The
						// wait below then ends only when the flag is cleared elsewhere or the
						// network drops.
						adObj.SendMessage( "PlayAd", SendMessageOptions.DontRequireReceiver);
						while (waitingForVungleAdsToFinish == true)
						{
							// Checked every frame while waiting; losing connectivity sets the flag
							// false, so the loop exits after this frame's yield.
							if (Application.internetReachability == NetworkReachability.NotReachable)
							{
								Debug.Log( "POST BRUTAL LOAD LEVEL - Internet Disconnected while waiting for Ad, Switching to CheckNet Screen!");
								waitingForVungleAdsToFinish = false;
								loading = false;
								continueLoading = false;
								Application.LoadLevel( "RequiresInternet");
								Destroy( gameObject);
							}
							yield return null;
						}
						Debug.Log( "POST BRUTAL LOAD LEVEL - Vungle Ad has completed!");
					}
				}
			}
			else
			{
				if (!PlayerPrefs.HasKey( "MTZN_VA_COUNT"))
				{
					Debug.Log( "POST BRUTAL LOAD LEVEL - 'MTZN_VA_COUNT' Key not set. Skipping Vungle Ads ...");
				}
				else if (cacheMonitization.neverShowVungleAds==true)
				{
					Debug.Log( "POST BRUTAL LOAD LEVEL - Engine is set to never show ads. Skipping Vungle Ads ...");
				}
			}
			
			// Here it is false only when the network dropped during the ad wait.
			if (continueLoading)
			{
				// A missing or empty LOADLEVEL falls back to defaultLevelToLoad.
				if (PlayerPrefs.HasKey( "LOADLEVEL") && PlayerPrefs.GetString( "LOADLEVEL") != String.Empty)
				{
					print( "POST BRUTAL LOAD LEVEL -> Loading " + PlayerPrefs.GetString( "LOADLEVEL") + "...");
					var lvl = Application.LoadLevelAsync( PlayerPrefs.GetString( "LOADLEVEL"));
					while (!lvl.isDone)
					{
						yield return null;
					}
					print( "POST BRUTAL LOAD LEVEL - -> Level Was Loaded!");
					// Stops any fade still running and fades back to black. FadeIn then chains to
					// FinalFadeOut, which reveals the new level.
					StopCoroutine( "FadeOut");
					StopCoroutine( "FinalFadeOut");
					StartCoroutine( "FadeIn", 0);
					uiText.SendMessage( "LevelLoaded");
					
				} else {
					print( "POST BRUTAL LOAD LEVEL -> Loading " + defaultLevelToLoad + "...");
					var lvl = Application.LoadLevelAsync( defaultLevelToLoad);
					while (!lvl.isDone)
					{
						yield return null;
					}
					print( "POST BRUTAL LOAD LEVEL - -> Default Level Was Loaded!");
					StopCoroutine( "FadeOut");
					StopCoroutine( "FinalFadeOut");
					StartCoroutine( "FadeIn", 0);
					uiText.SendMessage( "LevelLoaded");
				}
				
				if (PlayerPrefs.HasKey( "LOADLEVEL"))
				{
					// Cleared so the next pass through this step uses the default unless LOADLEVEL
					// is set again.
					PlayerPrefs.DeleteKey( "LOADLEVEL");
				}
			}
		}
	}
	
	public virtual IEnumerator FadeOut()
	{
		// Alpha falls by deltaTime*fadeMultiplier each frame; at 0.5, fading from 1 to 0 takes
		// about two seconds. The last step can overshoot below 0, so alpha is then set to exactly
		// 0.
		while (fadeToBlack.material.color.a > 0)
		{
			float alpha = fadeToBlack.material.color.a;
			alpha= alpha - Time.deltaTime * fadeMultiplier;
			Color color = fadeToBlack.material.color;
			color.a = alpha;
			fadeToBlack.material.color= color;
			yield return null;
		}
		Color finalColor = fadeToBlack.material.color;
		finalColor.a = 0;
		fadeToBlack.material.color= finalColor;
		print( "done fading out");
	}
	
	public virtual IEnumerator FadeIn( )
	{
		// Rises at the same rate; the final step can pass 1, so alpha is then set to exactly 1.
		while (fadeToBlack!=null && fadeToBlack.material.color.a < 1)
		{
			float alpha = fadeToBlack.material.color.a;
			alpha= alpha + Time.deltaTime * fadeMultiplier;
			Color color = fadeToBlack.material.color;
			color.a = alpha;
			fadeToBlack.material.color= color;
			yield return null;
		}
		if (fadeToBlack!=null)
		{
			Color finalColor = fadeToBlack.material.color;
			finalColor.a = 1;
			fadeToBlack.material.color= finalColor;
		}
		print( "done fading in");
		// Removed while the screen is fully black, so its disappearance is hidden.
		if (objectToDeleteFirst!=null)
		{
			Destroy( objectToDeleteFirst);
		}
		StopCoroutine( "FadeIn");
		StopCoroutine( "FinalFadeOut");
		// Starting the reveal only after the screen is fully black keeps the scene swap out of
		// sight.
		StartCoroutine( "FinalFadeOut", 0);
	}
	
	public virtual IEnumerator FinalFadeOut()
	{
		while (fadeToBlack!=null && fadeToBlack.material.color.a > 0)
		{
			float alpha = fadeToBlack.material.color.a;
			alpha= alpha - Time.deltaTime * fadeMultiplier;
			Color color = fadeToBlack.material.color;
			color.a = alpha;
			fadeToBlack.material.color= color;
			yield return null;
		}
		if (fadeToBlack!=null)
		{
			Color finalColor = fadeToBlack.material.color;
			finalColor.a = 0;
			fadeToBlack.material.color= finalColor;
		}
		// Last step of a normal run: clears the shared flags and destroys the persistent object.
		loading = false;
		waitingForVungleAdsToFinish = false;
		Destroy( gameObject);
	}
	
	public virtual void Main()
	{
	}
	
}
