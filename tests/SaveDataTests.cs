/*
 * Round-trips the save data through files: each test starts with every save file deleted, fills
 * one FileSaveData, writes it, and reads it back with a fresh one. The tests cover progress,
 * options, player data, deletion, and files whose format version differs.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The save files, each test from none: written by one FileSaveData, read back by a new one.
/// </summary>
public class SaveDataTests
{
	public SaveDataTests()
	{
		// The constructor runs before every test, so no test sees files left by another.
		new FileSaveData(5).DeleteAllSaveFile();
	}

	[Fact]
	public void ProgressIsReadBackWithTheLastClearLevel()
	{
		FileSaveData save = new FileSaveData(5, 2, 2);
		save.LoadAllData();
		// With no save files present, loading reports a first run.
		Assert.True(save.GetIsFirstRun());
		save._arrLevelPlayData[0]._nStageState.SetValue((int)FileSaveData.StageState.Clear);
		save._arrLevelPlayData[1]._nStageState.SetValue((int)FileSaveData.StageState.Clear);
		save._arrLevelPlayData[1]._nStarCount.SetValue(3);
		save._arrLevelPlayData[1]._fClearTime.SetValue(12.5f);
		save._arrLevelPlayData[1]._nFailCancelCountSum.SetValue(4);
		save._arrDefencePlayData[1]._nScore.SetValue(420);
		save._arrTargetRangePlayData[1]._nStageState.SetValue((int)FileSaveData.StageState.Clear);
		// Only level 1 is written, through SaveGameDataOneLevel, after the last clear level is set
		// to 0.
		save.SetLasteClearLevel(0);
		save.SaveGameDataOneLevel(1);
		// The data must still load after the cache directory is gone, so it cannot depend on
		// anything kept there.
		Directory.Delete(Application.temporaryCachePath, true); // the system clears the app's cache

		FileSaveData loaded = new FileSaveData(5, 2, 2);
		loaded.LoadAllData();
		Assert.False(loaded.GetIsFirstRun());
		Assert.Equal(0, loaded._levelPlayDataHead._nLastClearLevel.GetValue());
		Assert.Equal(3, loaded._arrLevelPlayData[1]._nStarCount.GetValue());
		Assert.Equal(12.5f, loaded._arrLevelPlayData[1]._fClearTime.GetValue());
		Assert.Equal(4, loaded._arrLevelPlayData[1]._nFailCancelCountSum.GetValue());
		Assert.Equal(420, loaded._arrDefencePlayData[1]._nScore.GetValue());
		Assert.Equal((int)FileSaveData.StageState.Clear, loaded._arrTargetRangePlayData[1]._nStageState.GetValue());

		// Levels 0 and 1 are both Clear, so the scan settles on 1.
		loaded.FindLastClearLevel();
		Assert.Equal(1, loaded._levelPlayDataHead._nLastClearLevel.GetValue());
		// Setting a lower value afterwards must leave the last clear level at 1.
		loaded.SetLasteClearLevel(0);
		Assert.Equal(1, loaded._levelPlayDataHead._nLastClearLevel.GetValue());
	}

	[Fact]
	public void OptionsAreReadBack()
	{
		FileSaveData save = new FileSaveData(5);
		save.SetBGMFlag(false);
		save.SetFXFlag(false);
		save.SetShadowFlag(false);
		save.SetBloodEffectFlag(false);
		save.SetJoystickScale(0.75f);
		// No save call follows these setters, so each one must write the option file itself before
		// the new instance loads.
		save.ShowReviewPopup();
		save.ModeRankView(4, 9);

		FileSaveData loaded = new FileSaveData(5);
		loaded.LoadAllData();
		Assert.False(loaded.GetBGMFlag());
		Assert.False(loaded.GetFXFlag());
		Assert.False(loaded.GetShadowFlag());
		Assert.False(loaded.GetBloodEffectFlag());
		Assert.Equal(0.75f, loaded.GetJoystickScale());
		Assert.True(loaded.GetReviewPopupShow());
		Assert.Equal(4, loaded.GetLastViewDefenceRank());
		Assert.Equal(9, loaded.GetLastViewStoryRank());
		Assert.Equal(333, loaded.GetNoAds());
	}

	[Fact]
	public void PlayerDataIsReadBackWithOpenedSkinsAndSkills()
	{
		FileSaveData save = new FileSaveData(5);
		save._pcData._nLevel.SetValue(7);
		save._pcData._nExp.SetValue(1234);
		save._pcData._selectedSkinIdx.SetValue(3);
		save._pcData._openSkinList.Add(new SInt(3));
		save._skillSelectInfo[0].Add(2);
		save._skillSelectInfo[4].Add(5);
		save._skillSelectInfo[4].Add(1);
		save.SavePlayerData();

		FileSaveData loaded = new FileSaveData(5);
		loaded.LoadAllData();
		Assert.Equal(7, loaded._pcData._nLevel.GetValue());
		Assert.Equal(1234, loaded._pcData._nExp.GetValue());
		Assert.Equal(3, loaded._pcData._selectedSkinIdx.GetValue());
		// Skin 0 comes back first, already open, even though only skin 3 was added.
		Assert.Equal(2, loaded._pcData._openSkinList.Count);
		Assert.Equal(0, loaded._pcData._openSkinList[0].GetValue());
		Assert.Equal(3, loaded._pcData._openSkinList[1].GetValue());
		Assert.Equal(new int[] { 2 }, loaded._skillSelectInfo[0]);
		Assert.Empty(loaded._skillSelectInfo[1]);
		// Skill lists keep their insertion order, and a list that was never touched comes back
		// empty.
		Assert.Equal(new int[] { 5, 1 }, loaded._skillSelectInfo[4]);
	}

	[Fact]
	public void DeletedSaveFilesMakeTheNextLoadAFirstRun()
	{
		FileSaveData save = new FileSaveData(5);
		save.LoadAllData();
		save.SetBGMFlag(false);
		save.SaveOptionData();
		// Deleting after the save makes the next load a first run, with the BGM flag back to true.
		save.DeleteAllSaveFile();

		FileSaveData loaded = new FileSaveData(5);
		loaded.LoadAllData();
		Assert.True(loaded.GetIsFirstRun());
		Assert.True(loaded.GetBGMFlag());
	}

	[Fact]
	public void FilesOfAnotherFormatVersionAreNotRead()
	{
		FileSaveData save = new FileSaveData(5);
		save._arrLevelPlayData[0]._nStarCount.SetValue(3);
		save.SetBGMFlag(false);
		save._pcData._nLevel.SetValue(7);
		// The files are written under version 2, and the finally block restores 1 so that later
		// tests are not affected.
		GameVersion._nGameDataFileVersion = 2;
		GameVersion._nOptionDataFileVersion = 2;
		GameVersion._nPlayerDataFileVersion = 2;
		try
		{
			save.SaveAllGameData();
			save.SaveOptionData();
			save.SavePlayerData();
		}
		finally
		{
			GameVersion._nGameDataFileVersion = 1;
			GameVersion._nOptionDataFileVersion = 1;
			GameVersion._nPlayerDataFileVersion = 1;
		}

		FileSaveData loaded = new FileSaveData(5);
		loaded.LoadAllData();
		// The files exist, so this is not a first run, but their contents are ignored and every
		// value keeps its default.
		Assert.False(loaded.GetIsFirstRun());
		Assert.Equal(0, loaded._arrLevelPlayData[0]._nStarCount.GetValue());
		Assert.True(loaded.GetBGMFlag());
		Assert.Equal(0, loaded._pcData._nLevel.GetValue());
	}
}
