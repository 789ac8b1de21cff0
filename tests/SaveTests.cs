/*
 * Checks the static Engine save calls. Every key is stored under the profile prefix of the current
 * save slot, which is PROFILE_SLOT_1_ unless a slot is chosen. Missing keys read as zero or empty
 * with a log line, and the slot carries into the next scene. The tests also cover the salvage
 * doubler's timestamp key and the levels where player customisation is allowed.
 */
using UnityEngine;
using Xunit;

public class SaveTests : EngineTest
{
	[Fact]
	public void ProfileKeysAreSavedUnderTheSaveSlotPrefix()
	{
		LoadEngine();
		// The slot name /Profile_Slot_2 maps to the prefix PROFILE_SLOT_2_, which KeyFixer puts in
		// front of each key.
		Engine.SetSaveSlot("/Profile_Slot_2");
		Assert.Equal("PROFILE_SLOT_2_", Engine.GetProfilePrefix());
		Assert.Equal("PROFILE_SLOT_2_XP", Engine.KeyFixer("XP"));
		Engine.SetInt("XP_LEVEL", 7);
		Engine.SetFloat("XP", 1.5f);
		Engine.SetString("NAME", "Ann");
		Engine.SaveBool("A", true);
		Engine.Save("B", true);
		Assert.Equal(7, PlayerPrefs.GetInt("PROFILE_SLOT_2_XP_LEVEL"));
		Assert.Equal(7, Engine.GetInt("XP_LEVEL"));
		Assert.Equal(1.5f, Engine.GetFloat("XP"));
		Assert.Equal("Ann", Engine.GetString("NAME"));
		Assert.True(Engine.LoadBool("A"));
		// The default argument matters only for a missing key: B was saved true, and the missing C
		// returns its default of true.
		Assert.True(Engine.LoadBool("B", false));
		Assert.True(Engine.LoadBool("C", true));
		Assert.True(Engine.HasKey("NAME"));
		Engine.DeleteKey("NAME");
		Assert.False(Engine.HasKey("NAME"));
	}

	[Fact]
	public void TheChosenSaveSlotHoldsInTheNextScene()
	{
		Receiver voiceRoom = null;
		LoadEngine();
		Engine.SetSaveSlot("/Profile_Slot_2");
		// The second level's VoiceRoomAudio object receives the kept slot name through
		// UpdateEngineSlot.
		LoadEngine(engine => voiceRoom = new GameObject("VoiceRoomAudio").AddComponent<Receiver>(), "Next");
		Assert.Equal("PROFILE_SLOT_2_", Engine.GetProfilePrefix());
		Assert.Equal("/Profile_Slot_2", voiceRoom.slot);
	}

	[Fact]
	public void AMissingKeyGivesZeroOrEmptyAndALogLine()
	{
		LoadEngine();
		string log = Output(() =>
		{
			Assert.Equal(0, Engine.GetInt("X"));
			Assert.Equal(0, Engine.GetFloat("X"));
			Assert.Equal("", Engine.GetString("X"));
			Assert.False(Engine.LoadBool("X"));
		});
		Assert.Contains("ENGINE: GetInt -> Key doesn't exist, returning 0.", log);
		Assert.Contains("ENGINE: GetFloat -> Key doesn't exist, returning 0.", log);
		Assert.Contains("ENGINE: GetString -> Key doesn't exist, returning \"\".", log);
	}

	[Fact]
	public void HasKeysNeedsEveryKeyAndOneOfTheseKeysExistAnyOne()
	{
		LoadEngine();
		Engine.SetInt("A", 1);
		// An empty entry does not fail the check, but a missing real key does and logs its full
		// prefixed name.
		Assert.True(Engine.HasKeys(new[] { "A", "" }));
		Assert.Contains("ENGINE: Key not found: PROFILE_SLOT_1_B", Output(() => Assert.False(Engine.HasKeys(new[] { "A", "B" }))));
		// Passing false turns off the missing-key log line.
		Assert.Empty(Output(() => Assert.False(Engine.HasKeys(new[] { "B" }, false))));
		Assert.True(Engine.OneOfTheseKeysExist(new[] { "B", "A" }));
		Assert.False(Engine.OneOfTheseKeysExist(new[] { "B" }));
	}

	[Fact]
	public void FileDebuggingLogsEachAccess()
	{
		LoadEngine(engine => engine.debug.fileIO = true);
		string log = Output(() =>
		{
			Engine.SetString("NAME", "Ann");
			Engine.GetString("NAME");
		});
		Assert.Contains("ENGINE: Setting key: PROFILE_SLOT_1_NAME with value: Ann", log);
		Assert.Contains("ENGINE: Returning String: PROFILE_SLOT_1_NAME with value: Ann", log);
	}

	[Fact]
	public void TheSalvageDoublerRunsForThirtyMinutes()
	{
		Assert.False(Engine.HasSalvageDoubler());
		Engine.AdForSalvageDoubler();
		Assert.True(Engine.HasSalvageDoubler());
	}

	[Fact]
	public void AnExpiredSalvageDoublerEndsWithItsNotification()
	{
		EngineHost.RegisterResource("Notifications/SalvageDoublerExhausted", new GameObject("Exhausted"));
		// A start stamp 30 * 60 back, the full thirty minutes, already counts as expired, so the
		// check deletes TEMP_SD and spawns the exhausted notification.
		PlayerPrefs.SetInt("TEMP_SD", Engine.GetTimestamp() - 30 * 60);
		Assert.False(Engine.HasSalvageDoubler());
		Assert.False(PlayerPrefs.HasKey("TEMP_SD"));
		Assert.NotNull(GameObject.Find("Exhausted(Clone)"));
		// The bare reward key keeps the doubler on with no timer.
		PlayerPrefs.SetInt("REWARD_SALVAGE_DOUBLER", 1);
		Assert.True(Engine.HasSalvageDoubler());
	}

	[Fact]
	public void CustomisationIsAllowedInTheListedLevelsOrWithTheReward()
	{
		Application.LoadLevel("The Street");
		Assert.True(Engine.FaceRoomVoiceRoomAllowed());
		Application.LoadLevel("Hospital");
		Assert.False(Engine.FaceRoomVoiceRoomAllowed());
		PlayerPrefs.SetInt("REWARD_UNLOCK_PLAYER_CUSTOMIZATION", 1);
		Assert.True(Engine.FaceRoomVoiceRoomAllowed());
	}
}
