using UnityEngine;
using System;

//This script contains all the PlayerPref save keys formatted as a static string arrays which can be easily referenced by any script that needs to save/load data.
//I try to keep the keys as formatted as possible by using phrase-matching prefixes and avoiding adding new save keys to the code unless necessary.

[Serializable] //Zones class
public class LSK_Zones
{
	public string			name;
	public string[]			zoneKeys;
	public LSK_Actors[]		actorKeys;
	public LSK_MissionThreads[]	threads;
}

[Serializable] //Per each actor in score
public class LSK_Actors
{
	public string			actorName;
	public string[]			actorKeys;
}

[Serializable] //Mission Threads class
public class LSK_MissionThreads
{
	public string			name;
	public LSK_Missions[]		missions;
}

[Serializable] //Missions class
public class LSK_Missions
{
	public string name;
	public string casualDifficulty 			= "_CASUAL";
	public string brutalDifficulty 			= "_BRUTAL";
	public string postBrutalDifficulty	 	= "_POSTBRUTAL";
	public string achievement1 			= "_ACHIEVEMENT1";
	public string achievement2 			= "_ACHIEVEMENT2";
	public string achievement3		 	= "_ACHIEVEMENT3";
	public string custom1 				= "_CUSTOM1";
	public string custom2 				= "_CUSTOM2";
	public string custom3 				= "_CUSTOM3";
}

[Serializable] //FaceRoom and VoiceRoom class
public class LSK_Customization
{
	public string playerName 			= "NAME";
	public string faceRoomSetupNow 			= "FACEROOM_SETUP_NOW";
	public string faceRoomCustomActor 		= "FACEROOM_CUSTOM_ACTOR";
	public string faceRoomCustomBaseTexture 	= "FACEROOM_CUSTOM_BASE_TEXTURE";
	public string faceRoomCustomHeadShape 		= "FACEROOM_CUSTOM_HEAD_SHAPE";
	public string faceRoomSkinToneR 		= "FACEROOM_SKIN_TONE_R";
	public string faceRoomSkinToneG 		= "FACEROOM_SKIN_TONE_G";
	public string faceRoomSkinToneB 		= "FACEROOM_SKIN_TONE_B";
	public string voiceRoomActive 			= "VOICEROOM_ACTIVE";
}
	
[Serializable] //Player stats (level and score)
public class LSK_Stats
{
	public string xpCurrent 			= "XP_CURRENT";
	public string xpMax 				= "XP_MAX";
	public string xpLevel 				= "XP_LEVEL";
	public string skills 				= "SKILLS";
}

[Serializable] //Alliances
public class LSK_Alliances
{
	public string homelandVillagers			= "ALLIANCES_HOMELAND_VILLAGERS";
	public string homelandWarriors			= "ALLIANCES_HOMELAND_WARRIORS";
}

//Inventory string keys
//The inventory keys are converted to ALL CAPS on startup.
//This is mainly used to delete the inventory keys upon profile delete.

[Serializable] //Loot per-level string key data
public class LSK_SceneKeysData
{
	public string sceneName 			= "NAME_OF_SCENE";
	public string[] keys 				= new string[0];
}

[Serializable]
public class LocalSaveKeys : MonoBehaviour //DONT FORGET TO UPDATE THIS CLASS ANYTIME A NEW ZONE, LEVEL OR STAT IS ADDED. ALSO RE-CHECK FOR DUPLICATES WHEN COPYING AND PASTING TO SEE IF A NEW KEY NEEDS TO BE ADDED TO THIS SCRIPT.
{
	[NonSerialized]
	public static LocalSaveKeys comp;

	public LSK_Zones[] 		zones;

	public LSK_Customization 	customization;

	public LSK_Stats		stats;

	public LSK_Alliances		alliances;

	public string[] 		inventory								= new string[] {"INV_USE_MELEE", "INV_SELECTED_RANGED_PATH", "INV_SELECTED_MELEE_PATH", "INV_MELEE_WEAPONS", "INV_RANGED_WEAPONS", "INV_HEAD_ARMOR", "INV_CHEST_ARMOR", "INV_LEGS_ARMOR", "INV_MISC", "INV_AMMO"};

	public LSK_SceneKeysData[]	 loot;

	public string[] 		dataLogs; //These save keys are used for enabling/disabling all Data Log pickups in levels we wish to mark as already read.

	public int 			numberOfGlobalAchievements						= 100; //This variable instructs how many achievements the DELETE PROFILE function will wipe. Make sure to update it as more are added!
	
	public string StringFix(string str)
	{
		str = str.Replace(" ", "_"); //Replace white spaces with underscores.
		str = str.Replace("'", string.Empty); //Get rid of single quotes
		str = str.Replace("\"", string.Empty); //Get rid of double quotes
		str = str.Replace(":", string.Empty); //Get rid of colon
		str = str.Replace(";", string.Empty); //Get rid of semi-colon
		str = str.ToUpper(); //Make uppercase
		
		return str;
	}

	public void Awake()
	{
		comp = this;
		
		//ZONES	
		if (zones != null && zones.Length > 0)
		{
			foreach (LSK_Zones zu in zones)
			{
				if (zu != null && zu.name != string.Empty)
				{			
					zu.name = StringFix(zu.name); //Sanitize prefix
					
					//Zone keys are always of type BOOL
					int i = 0;
					foreach (string zuk in zu.zoneKeys)
					{
						if (zuk != null && zuk != string.Empty)
							{zu.zoneKeys[i] = "ZONES_" + zu.name + "_" + zuk.ToUpper();}
							
						i++;
					}
					
					//Threads
					foreach (LSK_MissionThreads Thread in zu.threads)
					{
						if (Thread != null && Thread.name != string.Empty)
						{
							Thread.name = StringFix(Thread.name); //Sanitize
							
							//Missions
							foreach (LSK_Missions Mission in Thread.missions)
							{
								if (Mission != null && Mission.name != string.Empty)
								{
									Mission.name = "ZONES_" + zu.name + "_" + Thread.name + "_" + StringFix(Mission.name); //Make prefix
									
									//BOOL
									Mission.casualDifficulty 	= Mission.name + "_CASUAL";
									Mission.brutalDifficulty 	= Mission.name + "_BRUTAL";
									Mission.postBrutalDifficulty 	= Mission.name + "_POSTBRUTAL";
									Mission.achievement1 		= Mission.name + "_ACHIEVEMENT1";
									Mission.achievement2 		= Mission.name + "_ACHIEVEMENT2";
									Mission.achievement3 		= Mission.name + "_ACHIEVEMENT3";
										
									//ANY VARIABLE TYPE
									if (Mission.custom1 != string.Empty)
										{Mission.custom1 = Mission.name + "_" + StringFix(Mission.custom1);}
										
									if (Mission.custom2 != string.Empty)
										{Mission.custom2 = Mission.name + "_" + StringFix(Mission.custom2);}
											
									if (Mission.custom3 != string.Empty)
										{Mission.custom3 = Mission.name + "_" + StringFix(Mission.custom3);}	
						
								}//Mission	
							}//foreach Mission
						}		
		    			}//foreach Thread
		   		}//Zone != null
		  	}//foreach Zone
		}
		
		//DataLogs
		if (dataLogs != null && dataLogs.Length > 0)
		{
			for (int dlp = 0; dlp < dataLogs.Length; dlp++)
			{
				dataLogs[dlp] = dataLogs[dlp].ToUpper();
			}
		}
			
		//Inventory
		if (inventory != null && inventory.Length > 0)
		{
			for (int ik = 0; ik < inventory.Length; ik++)
			{
				inventory[ik] = inventory[ik].ToUpper();
			}
		}
		
		//Loot
		int number = 1;

		if (loot != null && loot.Length > 0)
		{
			foreach (LSK_SceneKeysData lp in loot)
			{
				if (lp != null && lp.sceneName != string.Empty)
				{
					lp.sceneName = "LOOT_" + number.ToString("000") + "_" + StringFix(lp.sceneName); //Sanitize prefix
					//Loot keys are always of type BOOL
					int i = 0;
					foreach (string lpk in lp.keys)
					{
						if (lpk != null && lpk != string.Empty)
						{lp.keys[i] = lp.sceneName + "_" + StringFix(lpk);} //Sanitize
						i++;
					}
	      			}//Scene != null
		    		number++;
			}//foreach loot
		}
	}//Awake
	
	//Call this function to wipe out any profile's saved data.
	public void DeletePlayerProfile(string profile)
	{
		if (profile != string.Empty)
		{
			//Sanitize the profile name before using it to WIPE, as a security precaution.
			profile = profile.Replace("/", string.Empty);
			profile = profile.Replace("\"", string.Empty);
			profile = profile.ToUpper(); //Make uppercase.
			profile += "_";
			
			Debug.Log("Deleting Local Player SaveKeys with profile code: " + profile);
			
			//ZONES
			if (zones != null && zones.Length > 0)
			{
				foreach (LSK_Zones zu in zones)
				{
					if (zu != null && zu.name != string.Empty)
					{				
						//BOOL
						if (zu.zoneKeys != null && zu.zoneKeys.Length > 0) //Ensure zone has atleast 1 key in array
						{
							foreach (string zuk in zu.zoneKeys)
							{
								if (zuk != null && zuk != string.Empty && PlayerPrefs.HasKey(profile + zuk)) //Ensure has value and already exists
									{PlayerPrefs.DeleteKey(profile + zuk);}
							}
						}
		
						//Threads
						foreach (LSK_MissionThreads Thread in zu.threads)
						{
							if (Thread != null && Thread.name != string.Empty)
							{		
								//Missions
								foreach (LSK_Missions Mission in Thread.missions)
								{
									if (Mission != null && Mission.name != string.Empty)
									{	
										//BOOL
										if (PlayerPrefs.HasKey(profile + Mission.casualDifficulty)) 		{PlayerPrefs.DeleteKey(profile + Mission.casualDifficulty);}
										if (PlayerPrefs.HasKey(profile + Mission.brutalDifficulty)) 		{PlayerPrefs.DeleteKey(profile + Mission.brutalDifficulty);}
										if (PlayerPrefs.HasKey(profile + Mission.postBrutalDifficulty)) 	{PlayerPrefs.DeleteKey(profile + Mission.postBrutalDifficulty);}
										if (PlayerPrefs.HasKey(profile + Mission.achievement1)) 		{PlayerPrefs.DeleteKey(profile + Mission.achievement1);}
										if (PlayerPrefs.HasKey(profile + Mission.achievement2)) 		{PlayerPrefs.DeleteKey(profile + Mission.achievement2);}
										if (PlayerPrefs.HasKey(profile + Mission.achievement3)) 		{PlayerPrefs.DeleteKey(profile + Mission.achievement3);}
											
										//ANY VARIABLE TYPE
										if (Mission.custom1 != string.Empty && PlayerPrefs.HasKey(profile + Mission.custom1)) 	{PlayerPrefs.DeleteKey(profile + Mission.custom1);}
										if (Mission.custom2 != string.Empty && PlayerPrefs.HasKey(profile + Mission.custom2)) 	{PlayerPrefs.DeleteKey(profile + Mission.custom2);}
										if (Mission.custom3 != string.Empty && PlayerPrefs.HasKey(profile + Mission.custom3)) 	{PlayerPrefs.DeleteKey(profile + Mission.custom3);}
						
									}//Mission	
								}//foreach Mission
							}		
		    				}//foreach Thread
		    				
		    				//Actors
		    				foreach (LSK_Actors Actor in zu.actorKeys)
		    				{
		    					if (Actor != null)
		    					{
							foreach (string saved_key in Actor.actorKeys)
							{
								if (saved_key != null && saved_key != string.Empty)
								{
									PlayerPrefs.DeleteKey(profile + saved_key);
								}
							}
		    					}
		    				}
		   		}//Zone != null
		  	}//foreach Zone
			}
		
			//Player Customization (FaceRoom and VoiceRoom part)
			if (PlayerPrefs.HasKey(profile + customization.playerName)) 			{PlayerPrefs.DeleteKey(profile + customization.playerName);}
			if (PlayerPrefs.HasKey(profile + customization.faceRoomSetupNow))		{PlayerPrefs.DeleteKey(profile + customization.faceRoomSetupNow);}
			if (PlayerPrefs.HasKey(profile + customization.faceRoomCustomActor))		{PlayerPrefs.DeleteKey(profile + customization.faceRoomCustomActor);}
			if (PlayerPrefs.HasKey(profile + customization.faceRoomCustomBaseTexture))	{PlayerPrefs.DeleteKey(profile + customization.faceRoomCustomBaseTexture);}
			if (PlayerPrefs.HasKey(profile + customization.faceRoomCustomHeadShape))	{PlayerPrefs.DeleteKey(profile + customization.faceRoomCustomHeadShape);}
			if (PlayerPrefs.HasKey(profile + customization.faceRoomSkinToneR))		{PlayerPrefs.DeleteKey(profile + customization.faceRoomSkinToneR);}
			if (PlayerPrefs.HasKey(profile + customization.faceRoomSkinToneG))		{PlayerPrefs.DeleteKey(profile + customization.faceRoomSkinToneG);}
			if (PlayerPrefs.HasKey(profile + customization.faceRoomSkinToneB))		{PlayerPrefs.DeleteKey(profile + customization.faceRoomSkinToneB);}
			if (PlayerPrefs.HasKey(profile + customization.voiceRoomActive))		{PlayerPrefs.DeleteKey(profile + customization.voiceRoomActive);}
			//Player Stats
			if (PlayerPrefs.HasKey(profile + stats.xpCurrent)) 				{PlayerPrefs.DeleteKey(profile + stats.xpCurrent);}
			if (PlayerPrefs.HasKey(profile + stats.xpMax)) 					{PlayerPrefs.DeleteKey(profile + stats.xpMax);}
			if (PlayerPrefs.HasKey(profile + stats.xpLevel)) 				{PlayerPrefs.DeleteKey(profile + stats.xpLevel);}
			if (PlayerPrefs.HasKey(profile + stats.skills)) 				{PlayerPrefs.DeleteKey(profile + stats.skills);}
			//Player Alliances
			if (PlayerPrefs.HasKey(profile + alliances.homelandVillagers))			{PlayerPrefs.DeleteKey(profile + alliances.homelandVillagers);}
			if (PlayerPrefs.HasKey(profile + alliances.homelandWarriors))			{PlayerPrefs.DeleteKey(profile + alliances.homelandWarriors);}
				  				
			//Player Inventory Keys
			if (inventory.Length > 0)
			{
				foreach (string ik in inventory)
				{
					if (PlayerPrefs.HasKey(profile + ik)) {PlayerPrefs.DeleteKey(profile + ik);}
				}
			}
			if (PlayerPrefs.HasKey(profile + "INV_SELECTED_MELEE_PATH")) {PlayerPrefs.DeleteKey(profile + "INV_SELECTED_MELEE_PATH");}
			if (PlayerPrefs.HasKey(profile + "INV_SELECTED_RANGED_PATH")) {PlayerPrefs.DeleteKey(profile + "INV_SELECTED_RANGED_PATH");}
			
			//DATA LOGS
			if (dataLogs.Length > 0)
			{
				foreach (string dlp in dataLogs)
				{
					if (PlayerPrefs.HasKey(profile + dlp)) {PlayerPrefs.DeleteKey(profile + dlp);}
				}
			}				
			
			//LOOT
			if (loot.Length > 0)
			{
				foreach (LSK_SceneKeysData lp in loot)
				{
					foreach (string lpk in lp.keys)
					{
						if (PlayerPrefs.HasKey(profile + lpk)) 		{PlayerPrefs.DeleteKey(profile + lpk);}
					}
				}
			}

			//GLOBAL ACHIEVEMENTS
			int a = 0;
			if ((numberOfGlobalAchievements) > 0) //Ensure value has been set
			{
				while (a < (numberOfGlobalAchievements))
				{
					if (PlayerPrefs.HasKey(profile + "GLOBAL_ACHIEVEMENT_" + a.ToString("000"))) {PlayerPrefs.DeleteKey(profile + "GLOBAL_ACHIEVEMENT_" + a.ToString("000"));}
					++a;
				}
			}
			
			//Game loading system
			if (PlayerPrefs.HasKey(profile + "LOADLEVEL")) 		 		{PlayerPrefs.DeleteKey(profile + "LOADLEVEL");}
			if (PlayerPrefs.HasKey(profile + "LOADLEVEL_PLAYERSTARTPOSITION")) 	{PlayerPrefs.DeleteKey(profile + "LOADLEVEL_PLAYERSTARTPOSITION");}
								
			//Save changes.
			PlayerPrefs.Save();
		}
	}//DeletePlayerProfile
	
	public void DeleteLootKeysForScene(string profile, object sceneName)
	{
		//This function gets the level's loot save keys and deletes them.
		
		if (profile != string.Empty && sceneName != null && loot.Length > 0) //Ensure sceneName was passed over.
		{
			foreach (LSK_SceneKeysData lp in loot)
			{
				if (object.Equals(lp.sceneName, sceneName))
				{
					foreach (string lpk in lp.keys)
					{
						if (PlayerPrefs.HasKey(profile + lpk)) 			{PlayerPrefs.DeleteKey(profile + lpk);}	
					}
					
					PlayerPrefs.Save();
					Debug.Log("LOCAL SAVE KEYS: The loot keys for scene '" + sceneName + "' were deleted successfully.");
					
					return; //Stop processing.
				}
			}
			
		}

		Debug.LogWarning("LOCAL SAVE KEYS: The scene '" + sceneName + "' was not found in the Loot group. No Loot keys were deleted.");
	}//DeleteLootKeysForScene
	
}//SaveKeys
