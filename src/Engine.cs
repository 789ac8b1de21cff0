/*
 * Acts as the scene-level hub that sets up the game when it wakes, draws a software cursor on each
 * GUI pass and offers static helpers over PlayerPrefs. Awake stores the instance in the static
 * com, then either writes this scene's inspector ad and online settings to PlayerPrefs or reads
 * them back, picks a save slot, detects or simulates a mobile or desktop build, optionally tunes
 * quality from graphics memory, and starts a two-second joystick poll that feeds the cursor's
 * joystick count. The static Set, Get, Has and Load helpers pass keys through KeyFixer so values
 * are kept per save slot. Several of them read Engine.com.debug, so an Engine must have awoken
 * before they run.
 */
using System;
using UnityEngine;


/// <summary>
/// Each Awake overwrites the static com, build, options and saveSlot, so the static helpers use
/// whichever Engine woke most recently.
/// </summary>
[Serializable]
public class Engine : MonoBehaviour
{
	[NonSerialized]
	public static bool pauseGame;
	[NonSerialized]
	public static float lastTime;
	[NonSerialized]
	public static float guiDeltaTime;
	/// <summary>
	/// On the editor template scene this makes Awake store the simulator choice in
	/// ENGINE_SIMULATOR; in other editor scenes, Awake reads that value back instead.
	/// </summary>
	public bool buildTemplate;
	[NonSerialized]
	public static ENGINEBUILD build;
	public ENGINEBUILD currentBuild;
	[NonSerialized]
	public static EngineOptions options;
	public BuildSettings buildSettings;
	public LevelSettings levelSettings;
	[NonSerialized]
	public static Engine com;
	[NonSerialized]
	public static string saveSlot;
	[NonSerialized]
	public static bool iPadDevice;
	public DebugOptions debug;
	public EngineCursor cursor;
	public EngineMonitization monitization;
	[NonSerialized]
	private string[] joystickNames = new string[0];
	public virtual void  Update()
	{
		// Forces a full garbage collection on every 30th frame, for example frames 30, 60 and 90.
		if ((UnityEngine.Time.frameCount % 30) == 0) 
		{
			GC.Collect();
		}
	}
	
	/// <summary>
	/// Stores the user's cursor multiplier under an unprefixed key, so it is shared by all save
	/// slots, and applies it at once; Awake reloads it in later scenes.
	/// </summary>
	public virtual void  SetCursorVirtualSpeed(float newSpeed)
	{
		if (PlayerPrefs.HasKey("USER_CURSOR_VIRTUAL_SPEED")) 
		{
			PlayerPrefs.DeleteKey("USER_CURSOR_VIRTUAL_SPEED");
		}
		PlayerPrefs.SetFloat("USER_CURSOR_VIRTUAL_SPEED", newSpeed);
		cursor.userVirtualSpeed = newSpeed;
	}
	
	public virtual void  OnGUI()
	{
		// OnGUI can run several times per frame, once per GUI event, so this delta is measured
		// between calls rather than between frames.
		guiDeltaTime = (UnityEngine.Time.realtimeSinceStartup - lastTime);
		lastTime = UnityEngine.Time.realtimeSinceStartup;
		// These cursor fields work as countdown timers: other code sets them positive, they drain
		// by real GUI time, and while one stays above zero the matching rollover texture is drawn.
		if (0 < cursor.isButton) 
		{
			cursor.isButton = (cursor.isButton - guiDeltaTime);
		}
		if (0 < cursor.canVerticalScroll) 
		{
			cursor.canVerticalScroll = (cursor.canVerticalScroll - guiDeltaTime);
		}
		if (0 < cursor.canHorizontalScroll) 
		{
			cursor.canHorizontalScroll = (cursor.canHorizontalScroll - guiDeltaTime);
		}
		// isCameraRotation is only counted down here; no texture choice below depends on it.
		if (0 < cursor.isCameraRotation) 
		{
			cursor.isCameraRotation = (cursor.isCameraRotation - guiDeltaTime);
		}
		if (cursor.show && (cursor.tex != null)) 
		{
			// The real mouse takes priority: any movement or a left click snaps the cursor to the
			// pointer, and joystick steering runs only while the mouse is still.
			if (UnityEngine.Input.mousePosition != ((UnityEngine.Vector3) cursor.oldMousePosition) || UnityEngine.Input.GetMouseButtonDown(0)) 
			{
				cursor.x = UnityEngine.Input.mousePosition.x;
				cursor.y = UnityEngine.Input.mousePosition.y;
			}
			else
			{
				if (0 < cursor.joystickCount) 
				{
					// Movement is axis times speed times multiplier times delta, e.g. axis 1,
					// virtualSpeed 200, userVirtualSpeed 1.5 and a 0.02 s delta move the cursor 6
					// pixels.
					cursor.x = (cursor.x + ((UnityEngine.Input.GetAxis("Horizontal") * (cursor.virtualSpeed * cursor.userVirtualSpeed)) * guiDeltaTime));
					cursor.y = (cursor.y + ((UnityEngine.Input.GetAxis("Vertical") * (cursor.virtualSpeed * cursor.userVirtualSpeed)) * guiDeltaTime));
					// Clamping keeps the joystick cursor at least 4 pixels inside every screen
					// edge; e.g. on a 1920-wide screen x stays between 4 and 1916.
					if (4 >= cursor.x) 
					{
						cursor.x = 4;
					}
					else
					{
						if (cursor.x >= (UnityEngine.Screen.width - 4)) 
						{
							cursor.x = (UnityEngine.Screen.width - 4);
						}
					}
					if (4 >= cursor.y) 
					{
						cursor.y = 4;
					}
					else
					{
						if (cursor.y >= (UnityEngine.Screen.height - 4)) 
						{
							cursor.y = (UnityEngine.Screen.height - 4);
						}
					}
				}
			}
			// Input uses a bottom-left origin and GUI a top-left one, so y is flipped; e.g. y 100
			// on a 1080-high screen draws at GUI y 980, with the texture's top-left corner at the
			// cursor point.
			cursor.mouseRect = new UnityEngine.Rect(cursor.x, (UnityEngine.Screen.height - cursor.y), cursor.cursorSize, cursor.cursorSize);
			// Recording the current position means a mouse that stays still on the next call hands
			// control back to the joystick.
			cursor.oldMousePosition = UnityEngine.Input.mousePosition;
			// A lower GUI depth draws on top, so -100 places the cursor above GUI drawn at higher
			// depths.
			UnityEngine.GUI.depth = (-100);
			// Only one texture is drawn, in order of priority: button rollover, then vertical
			// scroll, then horizontal scroll, then the plain cursor.
			if (0 < cursor.isButton) 
			{
				UnityEngine.GUI.DrawTexture(cursor.mouseRect, cursor.buttonRollover);
			}
			else
			{
				if (0 < cursor.canVerticalScroll) 
				{
					UnityEngine.GUI.DrawTexture(cursor.mouseRect, cursor.verticalScrollRollover);
				}
				else
				{
					if (0 < cursor.canHorizontalScroll) 
					{
						UnityEngine.GUI.DrawTexture(cursor.mouseRect, cursor.horizontalScrollRollover);
					}
					else
					{
						UnityEngine.GUI.DrawTexture(cursor.mouseRect, cursor.tex);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Polled every two seconds by InvokeRepeating from Awake; the count it writes is what lets
	/// OnGUI steer the cursor with the Horizontal and Vertical axes.
	/// </summary>
	public virtual void  UpdateJoysticks()
	{
		joystickNames = UnityEngine.Input.GetJoystickNames();
		cursor.joystickCount = joystickNames.Length;
		if (debug.joysticks) 
		{
			if (0 < joystickNames.Length) 
			{
				int index = 1;
				foreach (string joystickName in joystickNames)
				{
					UnityEngine.Debug.Log(("ENGINE: Detected Joystick " + index + ": " + joystickName));
					index = (index + 1);
				}
			}
			else
			{
				print("ENGINE: No Joysticks detected");
			}
		}
	}

	public virtual void  Awake()
	{
		UnityEngine.Debug.Log(("POST BRUTAL ENGINE - Running On System Device Type: " + UnityEngine.SystemInfo.deviceType.ToString()));
		// Set first, because the save-slot step later in this method writes through Engine.com.
		com = this;
		// The hardware cursor is hidden because OnGUI draws its own texture in its place.
		UnityEngine.Screen.showCursor = false;
		transform.position = UnityEngine.Vector3.zero;
		if (PlayerPrefs.HasKey("USER_CURSOR_VIRTUAL_SPEED")) 
		{
			cursor.userVirtualSpeed = PlayerPrefs.GetFloat("USER_CURSOR_VIRTUAL_SPEED");
		}
		// A scene marked as the template writes its inspector values to PlayerPrefs; every other
		// scene takes those stored values in place of its own inspector values.
		if (monitization.setupMonitzationTemplateOnThisScene == true) 
		{
			// The counter under MTZN_VA_COUNT is reset to zero each time a template scene wakes.
			PlayerPrefs.SetInt("MTZN_VA_COUNT", 0);
			if (PlayerPrefs.HasKey("MTZN_VA_NS")) 
			{
				PlayerPrefs.DeleteKey("MTZN_VA_NS");
			}
			SaveBoolDirectly("MTZN_VA_NS", monitization.neverShowVungleAds);
			if (PlayerPrefs.HasKey("MTZN_VA_XSCENES")) 
			{
				PlayerPrefs.DeleteKey("MTZN_VA_XSCENES");
			}
			PlayerPrefs.SetInt("MTZN_VA_XSCENES", monitization.showVideoAdsEveryXScenes);
			if (PlayerPrefs.HasKey("MTZN_VA_WCTS")) 
			{
				PlayerPrefs.DeleteKey("MTZN_VA_WCTS");
			}
			// Arrays are stored as one pipe-joined string, e.g. scenes A and B become "A|B"; the
			// else branch splits them back.
			string line = string.Empty;
			int index = 0;
			foreach (string sceneName in monitization.vungleWontCountTheseScenes)
			{
				if (index == 0) 
				{
					line = sceneName;
				}
				else
				{
					line = ((line + "|") + sceneName);
				}
				index = (index + 1);
			}
			PlayerPrefs.SetString("MTZN_VA_WCTS", line);
			if (PlayerPrefs.HasKey("MTZN_VA_RVAIAOTKE")) 
			{
				PlayerPrefs.DeleteKey("MTZN_VA_RVAIAOTKE");
			}
			string line2 = string.Empty;
			int index2 = 0;
			foreach (string removeKey in monitization.removeVideoAdsIfAnyOfTheseKeysExist)
			{
				if (index2 == 0) 
				{
					line2 = removeKey;
				}
				else
				{
					line2 = ((line2 + "|") + removeKey);
				}
				index2 = (index2 + 1);
			}
			PlayerPrefs.SetString("MTZN_VA_RVAIAOTKE", line2);
			if (PlayerPrefs.HasKey("MTZN_NET_REQUIRED")) 
			{
				PlayerPrefs.DeleteKey("MTZN_NET_REQUIRED");
			}
			SaveBoolDirectly("MTZN_NET_REQUIRED", monitization.gameRequiresInternet);
			if (PlayerPrefs.HasKey("MTZN_NET_OFFLINEKEYS")) 
			{
				PlayerPrefs.DeleteKey("MTZN_NET_OFFLINEKEYS");
			}
			string line3 = string.Empty;
			int index3 = 0;
			foreach (string offlineKey in monitization.allowOfflinePlayIfAnyOfTheseKeysExist)
			{
				if (index3 == 0) 
				{
					line3 = offlineKey;
				}
				else
				{
					line3 = ((line3 + "|") + offlineKey);
				}
				index3 = (index3 + 1);
			}
			PlayerPrefs.SetString("MTZN_NET_OFFLINEKEYS", line3);
			// Flushes to storage right away so later scenes can read these settings.
			PlayerPrefs.Save();
		}
		else
		{
			if (PlayerPrefs.HasKey("MTZN_VA_NS")) 
			{
				monitization.neverShowVungleAds = LoadBoolDirectly("MTZN_VA_NS");
			}
			if (PlayerPrefs.HasKey("MTZN_VA_XSCENES")) 
			{
				monitization.showVideoAdsEveryXScenes = PlayerPrefs.GetInt("MTZN_VA_XSCENES");
			}
			if (PlayerPrefs.HasKey("MTZN_VA_WCTS")) 
			{
				string line4 = PlayerPrefs.GetString("MTZN_VA_WCTS");
				// ("|")[0] is the char '|', so "A|B" splits back into A and B.
				monitization.vungleWontCountTheseScenes = line4.Split((("|")[0]));
			}
			if (PlayerPrefs.HasKey("MTZN_VA_RVAIAOTKE")) 
			{
				string line5 = PlayerPrefs.GetString("MTZN_VA_RVAIAOTKE");
				monitization.removeVideoAdsIfAnyOfTheseKeysExist = line5.Split((("|")[0]));
				// If any listed key already exists in PlayerPrefs, ads are switched off for this
				// run, whatever the stored flag says.
				if (0 < monitization.removeVideoAdsIfAnyOfTheseKeysExist.Length) 
				{
					foreach (string removeKey in monitization.removeVideoAdsIfAnyOfTheseKeysExist)
					{
						if (PlayerPrefs.HasKey(removeKey) == true) 
						{
							if (!Application.isEditor) 
							{
								UnityEngine.Debug.Log("ENGINE: Monitization Key Exists to disable Vungle Ads.");
							}
							monitization.neverShowVungleAds = true;
						}
					}
				}
			}
			if (PlayerPrefs.HasKey("MTZN_NET_REQUIRED")) 
			{
				monitization.gameRequiresInternet = LoadBoolDirectly("MTZN_NET_REQUIRED");
			}
			if (PlayerPrefs.HasKey("MTZN_NET_OFFLINEKEYS")) 
			{
				string line6 = PlayerPrefs.GetString("MTZN_NET_OFFLINEKEYS");
				monitization.allowOfflinePlayIfAnyOfTheseKeysExist = line6.Split((("|")[0]));
				// Likewise, any listed key that exists turns off gameRequiresInternet, allowing
				// offline play.
				if (0 < monitization.allowOfflinePlayIfAnyOfTheseKeysExist.Length) 
				{
					foreach (string offlineKey in monitization.allowOfflinePlayIfAnyOfTheseKeysExist)
					{
						if (PlayerPrefs.HasKey(offlineKey) == true) 
						{
							if (!Application.isEditor) 
							{
								UnityEngine.Debug.Log("ENGINE: Monitization Key Exists to allow offline Play.");
							}
							monitization.gameRequiresInternet = false;
						}
					}
				}
			}
		}
		// Falls back to /Profile_Slot_1 when no slot has been chosen; both the static and the
		// debug copy are set so the inspector shows the active slot.
		if (PlayerPrefs.HasKey("SAVE_SLOT")) 
		{
			saveSlot = PlayerPrefs.GetString("SAVE_SLOT");
			Engine.com.debug.saveSlot = PlayerPrefs.GetString("SAVE_SLOT");
		}
		else
		{
			saveSlot = "/Profile_Slot_1";
			Engine.com.debug.saveSlot = "/Profile_Slot_1";
		}
		// Find runs twice, once to test and once to send; the receiver gets the slot string
		// through SendMessage.
		if ((GameObject.Find("VoiceRoomAudio") != null)) 
		{
			GameObject.Find("VoiceRoomAudio").SendMessage("UpdateEngineSlot", saveSlot);
		}
		// Outside the editor, simulateMobile is cleared first, so OptimizeGraphics picks a tier
		// from real graphics memory only.
		if (levelSettings.optimizeGraphics) 
		{
			if (!Application.isEditor) 
			{
				debug.simulateMobile = MOBILEDEVICE.NONE;
			}
			OptimizeGraphics();
		}
		if (Application.isEditor && debug.vertexEditorCamera) 
		{
			UnityEngine.Camera.main.renderingPath = RenderingPath.VertexLit;
		}
		// iOS and Android count as MOBILE and every other platform as DESKTOP, before any editor
		// simulation below overrides it.
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			build = ENGINEBUILD.MOBILE;
			currentBuild = ENGINEBUILD.MOBILE;
		}
		else
		{
			if (Application.platform == RuntimePlatform.Android) 
			{
				build = ENGINEBUILD.MOBILE;
				currentBuild = ENGINEBUILD.MOBILE;
			}
			else
			{
				build = ENGINEBUILD.DESKTOP;
				currentBuild = ENGINEBUILD.DESKTOP;
			}
		}
		// In the editor template scene a simulator other than AUTODETECT wins and is stored as its
		// enum name, e.g. "MOBILE", for non-template scenes to read.
		if ((buildTemplate && Application.isEditor) && buildSettings.simulator != ENGINEBUILD.AUTODETECT) 
		{
			build = buildSettings.simulator;
			if (PlayerPrefs.HasKey("ENGINE_SIMULATOR")) 
			{
				PlayerPrefs.DeleteKey("ENGINE_SIMULATOR");
			}
			PlayerPrefs.SetString("ENGINE_SIMULATOR", buildSettings.simulator.ToString());
			currentBuild = buildSettings.simulator;
			if (debug.builds) 
			{
				UnityEngine.Debug.Log(("ENGINE: Build Mode Set To: " + build));
			}
		}
		else
		{
			// Only the strings "DESKTOP" and "MOBILE" are recognised; any other stored value
			// leaves the platform-detected build unchanged but still logs.
			if (!buildTemplate && (Application.isEditor && PlayerPrefs.HasKey("ENGINE_SIMULATOR"))) 
			{
				if (PlayerPrefs.GetString("ENGINE_SIMULATOR") == "DESKTOP") 
				{
					build = ENGINEBUILD.DESKTOP;
					buildSettings.simulator = ENGINEBUILD.DESKTOP;
					currentBuild = ENGINEBUILD.DESKTOP;
				}
				else
				{
					if (PlayerPrefs.GetString("ENGINE_SIMULATOR") == "MOBILE") 
					{
						build = ENGINEBUILD.MOBILE;
						buildSettings.simulator = ENGINEBUILD.MOBILE;
						currentBuild = ENGINEBUILD.MOBILE;
					}
				}
				if (debug.builds) 
				{
					UnityEngine.Debug.Log(("ENGINE - EMULATION BUILD: Loading Simulation From Template As: " + build));
				}
			}
			else
			{
				if (debug.builds) 
				{
					UnityEngine.Debug.Log(("ENGINE - BUILD: AutoDetected as: " + build));
				}
			}
		}
		// 0.04 s gives 25 physics steps per second; running after OptimizeGraphics, this line
		// decides the value on mobile devices.
		if (build == ENGINEBUILD.MOBILE && !Application.isEditor) 
		{
			UnityEngine.Debug.Log("ENGINE - Slowing Down Physics Timestep for mobile build");
			UnityEngine.Time.fixedDeltaTime = 0.04f;
		}
		options = buildSettings.options;
		// Each tagged object that carries a PerObjectShaderSetup has Setup called on it; objects
		// with the tag but no such component are skipped.
		UnityEngine.GameObject[] setupObjects = GameObject.FindGameObjectsWithTag("PerObjectShaderSetup");
		if (null != setupObjects) 
		{
			foreach (UnityEngine.GameObject setupObject in setupObjects)
			{
				if ((setupObject != null) && (setupObject.GetComponent(typeof(PerObjectShaderSetup)) != null)) 
				{
					PerObjectShaderSetup curShaderSetup = (PerObjectShaderSetup)setupObject.GetComponent(typeof(PerObjectShaderSetup));
					curShaderSetup.Setup();
				}
			}
		}
		iPadDevice = false;
		// iPadDevice can only become true in the editor through the debug flag; this method never
		// sets it true on a device.
		if ((Application.isEditor && debug.usingIpad)) 
		{
			iPadDevice = true;
		}
		// The first poll runs at once (delay 0), so the joystick count is known before the first
		// cursor update.
		InvokeRepeating("UpdateJoysticks", 0, 2);
	}
	
	/// <summary>
	/// Changing the slot changes the prefix that KeyFixer adds to every later keyed read and write;
	/// the choice itself is stored unprefixed under SAVE_SLOT.
	/// </summary>
	public static void  SetSaveSlot(string slot)
	{
		saveSlot = slot;
		Engine.com.debug.saveSlot = slot;
		PlayerPrefs.SetString("SAVE_SLOT", slot);
	}
	
	/// <summary>
	/// Prefix is the slot with slashes and double quotes removed, upper-cased and followed by '_',
	/// e.g. slot /Profile_Slot_1 and key HEALTH give PROFILE_SLOT_1_HEALTH. A null or empty key, or
	/// an empty slot, comes back unchanged.
	/// </summary>
	public static string KeyFixer(string key)
	{
		if (((saveSlot != string.Empty) && (key != null)) && (key != string.Empty)) 
		{
			string prefix = saveSlot;
			prefix = prefix.Replace("/", string.Empty);
			prefix = prefix.Replace("\"", string.Empty);
			prefix = prefix.ToUpper();
			prefix = (prefix + "_");
			key = (prefix + key);
			return key;
		}
		else
		{
			return key;
		}
	}
	
	/// <summary>
	/// Builds the same prefix as KeyFixer without a key, e.g. PROFILE_SLOT_1_, so callers can match
	/// or build slot keys themselves.
	/// </summary>
	public static string GetProfilePrefix()
	{
		string prefix = saveSlot;
		prefix = prefix.Replace("/", string.Empty);
		prefix = prefix.Replace("\"", string.Empty);
		prefix = prefix.ToUpper();
		return (prefix + "_");
	}
	
	/// <summary>
	/// Stores true as 1 and false as 0 under the slot-prefixed key; SaveBoolDirectly stores the
	/// same values without the prefix.
	/// </summary>
	public static void  SaveBool(string key, bool value)
	{
		key = KeyFixer(key);
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
	
	public static void SaveBoolDirectly(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
	
	/// <summary>
	/// A missing key reads as 0 from PlayerPrefs and so returns false; use the overload with a
	/// default value to tell missing apart from false.
	/// </summary>
	public static bool LoadBool(string key)
	{
		key = KeyFixer(key);
		return (PlayerPrefs.GetInt(key) == 1);
	}
	
	public static bool LoadBoolDirectly(string key)
	{
		return PlayerPrefs.GetInt(key) == 1 ? true : false;
	}
	
	public static bool LoadBool(string key, bool defaultValue)
	{
		key = KeyFixer(key);
		bool result;
		if (!PlayerPrefs.HasKey(key)) 
		{
			result = defaultValue;
		}
		else
		{
			result = LoadBoolDirectly(key);
		}
		return result;
	}
	
	/// <summary>
	/// Deleting before setting replaces any earlier value under the key; an empty or null key is
	/// skipped silently.
	/// </summary>
	public static void  SetInt(string key, int value)
	{
		key = KeyFixer(key);
		if ((key != null) && (key != string.Empty)) 
		{
			if (PlayerPrefs.HasKey(key)) 
			{
				PlayerPrefs.DeleteKey(key);
			}
			if (Engine.com.debug.fileIO) 
			{
				UnityEngine.Debug.Log((("ENGINE: Setting key: " + key) + " with value: " + value));
			}
			PlayerPrefs.SetInt(key, value);
		}
	}
	
	public static void  SetFloat(string key, float value)
	{
		key = KeyFixer(key);
		if ((key != null) && (key != string.Empty)) 
		{
			if (PlayerPrefs.HasKey(key)) 
			{
				PlayerPrefs.DeleteKey(key);
			}
			if (Engine.com.debug.fileIO) 
			{
				UnityEngine.Debug.Log((("ENGINE: Setting key: " + key) + " with value: " + value));
			}
			PlayerPrefs.SetFloat(key, value);
		}
	}
	
	/// <summary>
	/// A null value is also skipped, leaving any existing value in place.
	/// </summary>
	public static void  SetString(string key, string value)
	{
		key = KeyFixer(key);
		if (((key != null) && (key != string.Empty)) && value != null) 
		{
			if (PlayerPrefs.HasKey(key)) 
			{
				PlayerPrefs.DeleteKey(key);
			}
			if (Engine.com.debug.fileIO) 
			{
				UnityEngine.Debug.Log((("ENGINE: Setting key: " + key) + " with value: " + value));
			}
			PlayerPrefs.SetString(key, value);
		}
	}
	
	/// <summary>
	/// Stores the same 1 or 0 as SaveBool, but with the empty-key guard and optional fileIO
	/// logging.
	/// </summary>
	public static void  Save(string key, bool value)
	{
		key = KeyFixer(key);
		if ((key != null) && (key != string.Empty)) 
		{
			if (PlayerPrefs.HasKey(key)) 
			{
				PlayerPrefs.DeleteKey(key);
			}
			if (Engine.com.debug.fileIO) 
			{
				UnityEngine.Debug.Log(("ENGINE: Saving Key: " + key));
			}
			PlayerPrefs.SetInt(key, value ? 1 : 0);
		}
	}
	
	public static void  DeleteKey(string key)
	{
		key = KeyFixer(key);
		if ((key != string.Empty) && PlayerPrefs.HasKey(key)) 
		{
			PlayerPrefs.DeleteKey(key);
		}
	}
	
	/// <summary>
	/// The slot prefix is added first, so this checks only the current slot's copy of the key.
	/// </summary>
	public static bool HasKey(string key)
	{
		string temp_key = KeyFixer(key);
		return ((temp_key != string.Empty) && PlayerPrefs.HasKey(temp_key));
	}
	
	/// <summary>
	/// Returns false at the first missing key and true otherwise, including for an empty array;
	/// empty-string entries are skipped rather than counted as missing.
	/// </summary>
	public static bool HasKeys(string[] keys)
	{
		foreach (string key in keys)
		{
			string temp_key = KeyFixer(key);
			if (((key != string.Empty) && (temp_key != string.Empty)) && !PlayerPrefs.HasKey(temp_key)) 
			{
				print(("ENGINE: Key not found: " + temp_key));
				return false;
			}
		}
		return true;
	}
	
	public static bool HasKeys(string[] keys, bool debug)
	{
		foreach (string key in keys)
		{
			string temp_key = KeyFixer(key);
			if (((key != string.Empty) && (temp_key != string.Empty)) && !PlayerPrefs.HasKey(temp_key)) 
			{
				if (debug) 
				{
					print(("ENGINE: Key not found: " + temp_key));
				}
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Defaults debug to true, so the first key found is printed.
	/// </summary>
	public static bool OneOfTheseKeysExist(string[] keys)
	{
		return OneOfTheseKeysExist(keys, true);
	}
	
	/// <summary>
	/// Returns true as soon as one non-empty, slot-prefixed key exists; returns false for an empty
	/// array.
	/// </summary>
	public static bool OneOfTheseKeysExist(string[] keys, bool debug)
	{
		foreach (string key in keys)
		{
			string temp_key = KeyFixer(key);
			if (((key != string.Empty) && (temp_key != string.Empty)) && PlayerPrefs.HasKey(temp_key)) 
			{
				if (debug) 
				{
					print(("ENGINE: Key found: " + temp_key));
				}
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// A missing key and a stored 0 both return 0, so use HasKey when the difference matters.
	/// </summary>
	public static int GetInt(string key)
	{
		key = KeyFixer(key);
		if ((key != null) && (key != string.Empty)) 
		{
			if (Engine.com.debug.fileIO) 
			{
				// This log runs before the HasKey check, so a missing key logs PlayerPrefs'
				// default value.
				UnityEngine.Debug.Log((("ENGINE: Returning Float: " + key) + " with value: " + PlayerPrefs.GetInt(key)));
			}
			if (PlayerPrefs.HasKey(key)) 
			{
				return PlayerPrefs.GetInt(key);
			}
		}
		UnityEngine.Debug.Log("ENGINE: GetInt -> Key doesn't exist, returning 0.");
		return 0;
	}
	
	public static float GetFloat(string key)
	{
		key = KeyFixer(key);
		if ((key != null) && (key != string.Empty)) 
		{
			if (Engine.com.debug.fileIO) 
			{
				UnityEngine.Debug.Log((("ENGINE: Returning Float: " + key) + " with value: " + PlayerPrefs.GetFloat(key)));
			}
			if (PlayerPrefs.HasKey(key)) 
			{
				return PlayerPrefs.GetFloat(key);
			}
		}
		UnityEngine.Debug.Log("ENGINE: GetFloat -> Key doesn't exist, returning 0.");
		return 0;
	}
	
	public static string GetString(string key)
	{
		key = KeyFixer(key);
		if ((key != null) && (key != string.Empty)) 
		{
			if (Engine.com.debug.fileIO) 
			{
				UnityEngine.Debug.Log((("ENGINE: Returning String: " + key) + " with value: " + PlayerPrefs.GetString(key)));
			}
			if (PlayerPrefs.HasKey(key)) 
			{
				return PlayerPrefs.GetString(key);
			}
		}
		UnityEngine.Debug.Log("ENGINE: GetString -> Key doesn't exist, returning \"\".");
		return string.Empty;
	}
	
	/// <summary>
	/// Picks a quality level and option set from graphics memory on devices, or from
	/// debug.simulateMobile in the editor, and writes the options into buildSettings.options.
	/// </summary>
	public virtual void  OptimizeGraphics()
	{
		// Graphics memory size in megabytes, used as the tier measure below.
		int graphicsPower = UnityEngine.SystemInfo.graphicsMemorySize;
		bool odin = true;
		UnityEngine.Debug.Log(("ENGINE: Optimizing Graphics. VRAM profile calculated: " + graphicsPower));
		if (!odin && !Application.isEditor || !(odin || Application.isEditor && debug.simulateMobile != MOBILEDEVICE.NONE)) 
		{
			Application.targetFrameRate = 100;
			UnityEngine.Time.fixedDeltaTime = 0.02f;
			Physics.solverIterationCount = 7;
			UnityEngine.Debug.Log("ENGINE - Setting Physics Timestep for Standalone configuration");
		}
		else
		{
			Application.targetFrameRate = 60;
			UnityEngine.Time.fixedDeltaTime = 0.04f;
			Physics.solverIterationCount = 4;
			UnityEngine.Debug.Log("ENGINE - Slowing Down Physics Timestep for Mobile configuration");
		}
		if (build == ENGINEBUILD.DESKTOP && !odin && levelSettings.changeQualitySettings && PlayerPrefs.HasKey("CUSTOM_GRAPHICS_QUALITY") && UnityEngine.QualitySettings.GetQualityLevel() != PlayerPrefs.GetInt("CUSTOM_GRAPHICS_QUALITY")) 
		{
			UnityEngine.Debug.Log((("ENGINE: (Desktop Build Only) Setting Quality Level To Custom value ( " + PlayerPrefs.GetInt("CUSTOM_GRAPHICS_QUALITY")) + " )"));
			UnityEngine.QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("CUSTOM_GRAPHICS_QUALITY"), true);
		}
		else
		{
			// Tiers cascade by memory on non-Android devices: up to 256 gives level 0, under 512
			// level 1, under 756 level 2, under 1024 level 3, and 1024 or more level 4. For
			// example, 512 MB fails the first two tests and lands on level 2.
			if (Application.platform != RuntimePlatform.Android) 
			{
				// In the editor a tier is picked only when simulateMobile names a device; with
				// NONE no branch matches, and neither quality nor options change here.
				if (!Application.isEditor && graphicsPower <= 256 || Application.isEditor && debug.simulateMobile == MOBILEDEVICE.IPOD4) 
				{
					if (!Application.isEditor) 
					{
						UnityEngine.Debug.Log("Using LOWEST < 256MB (Lowest) Graphics Setting ..");
					}
					// The quality level changes only when changeQualitySettings is on and the
					// level differs; the option values below are written either way.
					if (UnityEngine.QualitySettings.GetQualityLevel() != 0 && levelSettings.changeQualitySettings) 
					{
						UnityEngine.Debug.Log("ENGINE: Setting Quality Level To Lowest");
						UnityEngine.QualitySettings.SetQualityLevel(0, true);
					}
					buildSettings.options.fog = false;
					buildSettings.options.livePortrait = false;
					buildSettings.options.particles = ENGINELEVEL.LOW;
					buildSettings.options.shaders = ENGINELEVEL.HIGH;
					buildSettings.options.actorLOD = ENGINELEVEL.LOW;
					buildSettings.options.rigidbodyCorpses = false;
					buildSettings.options.limbDuration = 5;
				}
				else
				{
					if (!Application.isEditor && graphicsPower < 512 || Application.isEditor && debug.simulateMobile == MOBILEDEVICE.IPHONE4S) 
					{
						if (!Application.isEditor) 
						{
							UnityEngine.Debug.Log("Using LOW < 512MB (Low) Graphics Setting ..");
						}
						if (UnityEngine.QualitySettings.GetQualityLevel() != 1 && levelSettings.changeQualitySettings) 
						{
							UnityEngine.Debug.Log("ENGINE: Setting Quality Level To Low");
							UnityEngine.QualitySettings.SetQualityLevel(1, true);
						}
						buildSettings.options.fog = false;
						buildSettings.options.livePortrait = false;
						buildSettings.options.particles = ENGINELEVEL.STANDARD;
						buildSettings.options.shaders = ENGINELEVEL.HIGH;
						buildSettings.options.actorLOD = ENGINELEVEL.HIGH;
						buildSettings.options.rigidbodyCorpses = true;
						buildSettings.options.limbDuration = 10;
					}
					else
					{
						if (!Application.isEditor && graphicsPower < 756 || Application.isEditor && debug.simulateMobile == MOBILEDEVICE.IPAD3) 
						{
							if (!Application.isEditor) 
							{
								UnityEngine.Debug.Log("Using STANDARD < 756MB (Standard) Graphics Setting ..");
							}
							if (UnityEngine.QualitySettings.GetQualityLevel() != 2 && levelSettings.changeQualitySettings) 
							{
								UnityEngine.Debug.Log("ENGINE: Setting Quality Level To Standard");
								UnityEngine.QualitySettings.SetQualityLevel(2, true);
							}
							buildSettings.options.fog = false;
							buildSettings.options.livePortrait = false;
							buildSettings.options.particles = ENGINELEVEL.STANDARD;
							buildSettings.options.shaders = ENGINELEVEL.HIGH;
							buildSettings.options.actorLOD = ENGINELEVEL.HIGH;
							buildSettings.options.rigidbodyCorpses = true;
							buildSettings.options.limbDuration = 10;
						}
						else
						{
							if (!Application.isEditor && graphicsPower < 1024 || Application.isEditor && debug.simulateMobile == MOBILEDEVICE.IPADAIR) 
							{
								if (!Application.isEditor) 
								{
									UnityEngine.Debug.Log("Using HIGH < 1024 MB (High) Graphics Setting ..");
								}
								if (UnityEngine.QualitySettings.GetQualityLevel() != 3 && levelSettings.changeQualitySettings) 
								{
									UnityEngine.Debug.Log("ENGINE: Setting Quality Level To High");
									UnityEngine.QualitySettings.SetQualityLevel(3, true);
								}
								buildSettings.options.fog = false;
								buildSettings.options.livePortrait = false;
								buildSettings.options.particles = ENGINELEVEL.HIGH;
								buildSettings.options.shaders = ENGINELEVEL.HIGH;
								buildSettings.options.actorLOD = ENGINELEVEL.HIGH;
								buildSettings.options.rigidbodyCorpses = true;
								buildSettings.options.limbDuration = 10;
							}
							else
							{
								if (!Application.isEditor && !(graphicsPower < 1024) || Application.isEditor && debug.simulateMobile == MOBILEDEVICE.IPADAIR2) 
								{
									if (!Application.isEditor) 
									{
										UnityEngine.Debug.Log("Using ULTRA 1024 MB > (Ultra) Graphics Setting ..");
									}
									if (UnityEngine.QualitySettings.GetQualityLevel() != 4 && levelSettings.changeQualitySettings) 
									{
										UnityEngine.Debug.Log("ENGINE: Setting Quality Level To Ultra");
										UnityEngine.QualitySettings.SetQualityLevel(4, true);
									}
									buildSettings.options.fog = false;
									buildSettings.options.livePortrait = false;
									buildSettings.options.particles = ENGINELEVEL.HIGH;
									buildSettings.options.shaders = ENGINELEVEL.HIGH;
									buildSettings.options.actorLOD = ENGINELEVEL.HIGH;
									buildSettings.options.rigidbodyCorpses = true;
									buildSettings.options.limbDuration = 10;
								}
							}
						}
					}
				}
			}
		}
		// On Android, a stored CUSTOM_GRAPHICS_QUALITY level comes first when quality changes are
		// allowed; otherwise level 2 is used, and the same option set follows in both cases.
		if (Application.platform == RuntimePlatform.Android) 
		{
			if (!Application.isEditor) 
			{
				UnityEngine.Debug.Log("Using ANDROID STANDARD Graphics Setting ..");
			}
			if ((levelSettings.changeQualitySettings && PlayerPrefs.HasKey("CUSTOM_GRAPHICS_QUALITY")) && UnityEngine.QualitySettings.GetQualityLevel() != PlayerPrefs.GetInt("CUSTOM_GRAPHICS_QUALITY")) 
			{
				UnityEngine.Debug.Log((("ENGINE: (Android Build Only) Setting Quality Level To Custom value ( " + PlayerPrefs.GetInt("CUSTOM_GRAPHICS_QUALITY")) + " )"));
				UnityEngine.QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("CUSTOM_GRAPHICS_QUALITY"), true);
			}
			else
			{
				if (UnityEngine.QualitySettings.GetQualityLevel() != 2 && levelSettings.changeQualitySettings) 
				{
					UnityEngine.Debug.Log("ENGINE: Setting Quality Level To Standard");
					UnityEngine.QualitySettings.SetQualityLevel(2, true);
				}
			}
			buildSettings.options.fog = false;
			buildSettings.options.livePortrait = false;
			buildSettings.options.particles = ENGINELEVEL.STANDARD;
			buildSettings.options.shaders = ENGINELEVEL.HIGH;
			buildSettings.options.actorLOD = ENGINELEVEL.HIGH;
			buildSettings.options.rigidbodyCorpses = true;
			buildSettings.options.limbDuration = 10;
		}
		UnityEngine.Debug.Log(("ENGINE: Shader Level is: " + UnityEngine.SystemInfo.graphicsShaderLevel));
	}
	
	/// <summary>
	/// The level name is passed on only through PlayerPrefs and the loading-screen prefab is
	/// spawned; this method does not itself switch scenes.
	/// </summary>
	public static void  LoadLevel(string levelName)
	{
		// The unprefixed LOADLEVEL is always written, so it is shared by all slots and holds the
		// latest target.
		if (PlayerPrefs.HasKey("LOADLEVEL")) 
		{
			PlayerPrefs.DeleteKey("LOADLEVEL");
		}
		PlayerPrefs.SetString("LOADLEVEL", levelName);
		// Except for the listed profile, menu and ending scenes, the target is also stored per
		// slot and the slot's start position is cleared.
		if (levelName != "ChooseProfile" && levelName != "FaceRoom" && levelName != "VoiceRoom" && levelName != "BlackToLevel" && levelName != "InitializePlugins" && levelName != "WelleNexLogin" && levelName != "EndingMontage2" && levelName != "EndingMontage3" && levelName != "EndingMontage4" && levelName != "EndingMontage5" && levelName != "EndingMontage6") 
		{
			SetString("LOADLEVEL", levelName);
			SetString("LOADLEVEL_PLAYERSTARTPOSITION", string.Empty);
		}
		UnityEngine.Debug.Log(("ENGINE: Preparing to load level: " + levelName));
		UnityEngine.GameObject loader = UnityEngine.Resources.Load("Loading/InitiateLoadingScreen") as UnityEngine.GameObject;
		if ((loader != null)) 
		{
			UnityEngine.Object.Instantiate(loader);
		}
		else
		{
			UnityEngine.Debug.Log("ENGINE: Couldn't find the Loader GameObject!");
		}
	}
	
	/// <summary>
	/// Same flow as LoadLevel, except the slot's start position is set to positionCode instead of
	/// being cleared.
	/// </summary>
	public static void LoadLevelWithPositionCode(string levelName, string positionCode)
	{
		if (PlayerPrefs.HasKey("LOADLEVEL")) 
		{
			PlayerPrefs.DeleteKey("LOADLEVEL");
		}
		PlayerPrefs.SetString("LOADLEVEL", levelName);
		if (levelName != "ChooseProfile" && levelName != "FaceRoom" && levelName != "VoiceRoom" && levelName != "BlackToLevel" && levelName != "InitializePlugins" && levelName != "WelleNexLogin" && levelName != "EndingMontage2" && levelName != "EndingMontage3" && levelName != "EndingMontage4" && levelName != "EndingMontage5" && levelName != "EndingMontage6") 
		{
			SetString("LOADLEVEL", levelName);
			SetString("LOADLEVEL_PLAYERSTARTPOSITION", positionCode);
		}
		UnityEngine.Debug.Log(("ENGINE: Preparing to load level: " + levelName));
		UnityEngine.GameObject loader = UnityEngine.Resources.Load("Loading/InitiateLoadingScreen") as UnityEngine.GameObject;
		if ((loader != null)) 
		{
			UnityEngine.Object.Instantiate(loader);
		}
		else
		{
			UnityEngine.Debug.Log("ENGINE: Couldn't find the Loader GameObject!");
		}
	}
	
	/// <summary>
	/// Stores the activation time in seconds under the unprefixed TEMP_SD, so the timed bonus
	/// applies to every slot, then shows the activation notice if that prefab exists.
	/// </summary>
	public static void AdForSalvageDoubler()
	{
		PlayerPrefs.SetInt("TEMP_SD", GetTimestamp());
		UnityEngine.GameObject notification = (UnityEngine.GameObject)UnityEngine.Resources.Load("Notifications/SalvageDoublerActivated");
		if ((notification != null)) 
		{
			UnityEngine.Object.Instantiate(notification);
		}
	}
	
	/// <summary>
	/// The timed bonus lasts 30 * 60 = 1800 seconds; e.g. activated at 1000, it holds while the
	/// time is below 2800. At 2800 or later the key is removed and the exhausted notice shown, so
	/// the final check sees no TEMP_SD. REWARD_SALVAGE_DOUBLER grants the bonus with no time limit.
	/// </summary>
	public static bool HasSalvageDoubler()
	{
		if (PlayerPrefs.HasKey("TEMP_SD") && GetTimestamp() >= PlayerPrefs.GetInt("TEMP_SD") + 30 * 60) 
		{
			UnityEngine.Debug.Log("ENGINE: Temporary Salvage Doubler Has Run Out!");
			PlayerPrefs.DeleteKey("TEMP_SD");
			UnityEngine.GameObject notification = (UnityEngine.GameObject)UnityEngine.Resources.Load("Notifications/SalvageDoublerExhausted");
			if ((notification != null)) 
			{
				UnityEngine.Object.Instantiate(notification);
			}
		}
		return PlayerPrefs.HasKey("REWARD_SALVAGE_DOUBLER") == true || PlayerPrefs.HasKey("TEMP_SD") && GetTimestamp() < PlayerPrefs.GetInt("TEMP_SD") + 30 * 60;
	}
	
	/// <summary>
	/// Whole seconds since 1970, cut to an int; HasSalvageDoubler compares these values only with
	/// each other.
	/// </summary>
	public static int GetTimestamp()
	{
		TimeSpan span = DateTime.Now.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
		return (int)span.TotalSeconds;
	}
	
	/// <summary>
	/// The reward key always allows it; otherwise it is allowed only when the loaded level is one
	/// of the named profile, intro, early-story, evacuation or Pristine Intro scenes.
	/// </summary>
	public static bool FaceRoomVoiceRoomAllowed()
	{
		return PlayerPrefs.HasKey("REWARD_UNLOCK_PLAYER_CUSTOMIZATION") == true ? true : (!(Application.loadedLevelName == "ChooseProfile" || Application.loadedLevelName == "FaceRoom") && !(Application.loadedLevelName == "Intro Old Building" || Application.loadedLevelName == "Intro Single Zombie Corridor") && !(Application.loadedLevelName == "The Street" || Application.loadedLevelName == "The Wounded Man" || Application.loadedLevelName == "The Box" || Application.loadedLevelName == "Return To TWM") && Application.loadedLevelName != "WaitingForEvac" && Application.loadedLevelName != "Pristine Intro" ? false : true);
	}
	
	/// <summary>
	/// Flushes all pending PlayerPrefs changes, including slot writes from SetInt and the other
	/// helpers, when this Engine is destroyed.
	/// </summary>
	public virtual void  OnDestroy()
	{
		UnityEngine.Debug.Log("ENGINE: Saving To PlayerPrefs ...");
		PlayerPrefs.Save();
	}
}
