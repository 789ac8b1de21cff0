/*
 * Builds a one-zone key catalogue in a level's build callback, so the entries are in place before
 * Awake rewrites them when the level loads. The tests then check the rewritten full key names and
 * the two delete calls that walk the catalogue. Awake upper-cases the parts, joins them with
 * underscores under a group prefix, and fills in entries the setup left empty.
 */
using UnityEngine;
using Xunit;

public class LocalSaveKeysTests : EngineTest
{
	private LocalSaveKeys keys;

	// Keys as the catalogue names them after Awake.
	private string[] saved = { "ZONES_OLD_TOWN_GATE_OPEN", "ZONES_OLD_TOWN_MAIN_FIND_ANN_BRUTAL", "ZONES_OLD_TOWN_MAIN_FIND_ANN_SCORE", "ANN_ALIVE", "NAME", "XP_LEVEL", "ALLIANCES_HOMELAND_WARRIORS", "INV_AMMO", "LOG_1", "LOOT_001_THE_STREET_CRATE_1", "GLOBAL_ACHIEVEMENT_099", "LOADLEVEL" };

	public LocalSaveKeysTests()
	{
		EngineHost.RegisterLevel("Keys", () =>
		{
			keys = new GameObject("LocalSaveKeys").AddComponent<LocalSaveKeys>();
			LSK_Missions mission = new LSK_Missions { name = "Find: Ann", custom1 = "score" };
			LSK_MissionThreads thread = new LSK_MissionThreads { name = "Main", missions = new[] { mission } };
			LSK_Actors actor = new LSK_Actors { actorKeys = new[] { "ANN_ALIVE" } };
			keys.zones = new[] { new LSK_Zones { name = "Old Town", zoneKeys = new[] { "gate_open" }, threads = new[] { thread }, actorKeys = new[] { actor } } };
			keys.loot = new[] { new LSK_SceneKeysData { sceneName = "The Street", keys = new[] { "crate 1" } } };
			keys.dataLogs = new[] { "log_1" };
		});
		Application.LoadLevel("Keys");
	}

	[Fact]
	public void AwakeTurnsTheEntriesIntoFullKeyNames()
	{
		Assert.Same(keys, LocalSaveKeys.comp);
		LSK_Missions mission = keys.zones[0].threads[0].missions[0];
		Assert.Equal(saved[0], keys.zones[0].zoneKeys[0]);
		Assert.Equal(saved[1], mission.brutalDifficulty);
		Assert.Equal(saved[2], mission.custom1);
		Assert.Equal(saved[8], keys.dataLogs[0]);
		Assert.Equal(saved[9], keys.loot[0].keys[0]);
		Assert.Equal("INV_USE_MELEE", keys.inventory[0]);
	}

	[Fact]
	public void DeletingAProfileWipesItsKeysAndNoOtherProfiles()
	{
		foreach (string key in saved)
		{
			PlayerPrefs.SetInt("PROFILE_SLOT_1_" + key, 1);
			PlayerPrefs.SetInt("PROFILE_SLOT_2_" + key, 1);
			PlayerPrefs.SetInt("_" + key, 1);
		}
		// An empty slot name leaves the keys under the bare _ prefix in place.
		keys.DeletePlayerProfile("");
		Assert.All(saved, key => Assert.True(PlayerPrefs.HasKey("_" + key)));
		keys.DeletePlayerProfile("/Profile_Slot_1");
		Assert.All(saved, key => Assert.False(PlayerPrefs.HasKey("PROFILE_SLOT_1_" + key)));
		Assert.All(saved, key => Assert.True(PlayerPrefs.HasKey("PROFILE_SLOT_2_" + key)));
	}

	[Fact]
	public void DeletingASceneLootDeletesThatScenesKeysOnly()
	{
		PlayerPrefs.SetInt("PROFILE_SLOT_1_" + saved[9], 1);
		// A scene missing from the loot group only logs a warning and deletes nothing.
		Assert.Contains("Warning: LOCAL SAVE KEYS: The scene 'The Box' was not found in the Loot group", Output(() => keys.DeleteLootKeysForScene("PROFILE_SLOT_1_", "The Box")));
		Assert.True(PlayerPrefs.HasKey("PROFILE_SLOT_1_" + saved[9]));
		// The scene is named by its rewritten loot prefix, LOOT_001_THE_STREET, not by the
		// sceneName The Street given in setup.
		keys.DeleteLootKeysForScene("PROFILE_SLOT_1_", "LOOT_001_THE_STREET");
		Assert.False(PlayerPrefs.HasKey("PROFILE_SLOT_1_" + saved[9]));
	}
}
