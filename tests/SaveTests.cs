using UnityEngine;
using Xunit;

public class SaveTests : EngineTest
{
	[Fact]
	public void ProfileKeysAreSavedUnderTheSaveSlotPrefix()
	{
		LoadEngine();
		Engine.SetInt("XP_LEVEL", 7);
		Assert.Equal(7, PlayerPrefs.GetInt("PROFILE_SLOT_1_XP_LEVEL"));
		Assert.Equal(7, Engine.GetInt("XP_LEVEL"));
	}
}
