/*
 * Keeps the game's save state in three files under the app's persistent data path: per-level
 * progress and mode scores, options, and player level, skins and skill picks. The constructor
 * fills defaults sized by the level counts, and LoadAllData then overwrites them from whichever
 * files exist; a missing file is first written out from the current in-memory values. The game and
 * player files pass through a DES CryptoStream, and the option file is plain binary. Each file
 * begins with a version int, and a loader that finds a different version returns early without
 * changing any field. Every reader has to consume fields in exactly the order its matching writer
 * emits them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// File save data.
/// </summary>
public class FileSaveData
{
	/// <summary>
	/// Stored as an int in level and mode records. FindLastClearLevel looks only for NoClear, so a
	/// level counts as cleared under any other value.
	/// </summary>
	public enum StageState
	{
		NoClear = 4,
		Clear = 100,
		Error = 101
	}

	/// <summary>
	/// Holds the last cleared index and the three record counts. The counts are written into the
	/// game file so that a loader with different array sizes can stay aligned.
	/// </summary>
	public LevelPlayDataHeadInfo _levelPlayDataHead;
	public PCData _pcData;
	/// <summary>
	/// Five lists of ints, created empty in the constructor. They are saved to the player file as a
	/// count followed by the entries, list by list.
	/// </summary>
	public List<int>[] _skillSelectInfo;

	/// <summary>
	/// The length comes from the header's level count, and both the save and load loops run on that
	/// count.
	/// </summary>
	public LevelPlayData[] _arrLevelPlayData;
	public ModePlayData[] _arrDefencePlayData;
	public ModePlayData[] _arrTargetRangePlayData;

    bool _reviewPopupShow;

    int _lastViewDefenceRank;
    int _lastViewStoryRank;

    SInt _noAds;

    /// <summary>
    /// Set only by LoadGameData, and only when no game data file exists yet.
    /// </summary>
    bool _isFirstRun;

	bool _bgmFlag = true;
	bool _fxFlag = true;
	bool _shadowFlag = true;
    bool _showBloodEffect = true;
    /// <summary>
    /// Held as a float here but stored in the option file as an int of hundredths.
    /// </summary>
    float _joystickScale = 1.0f;

    /// <summary>
    /// Initializes a new instance of the <see cref="FileSaveData"/> class.
    /// </summary>
    /// <param name="nMaxLevelCount">N max level count.</param>
    public FileSaveData(int nMaxLevelCount, int nMaxDefenceLevelCount = 1, int nMaxTargetRangeLevelCount = 1)
	{
		// -1 means no level has been cleared. SetLasteClearLevel only ever raises this value, so
		// any index of 0 or more replaces it.
		_levelPlayDataHead._nLastClearLevel.SetValue(-1);
		_levelPlayDataHead._nLevelMaxCount.SetValue(nMaxLevelCount);
		_levelPlayDataHead._nDefenceModeLevelCount.SetValue(nMaxDefenceLevelCount);
		_levelPlayDataHead._nTargetRangeLevelCount.SetValue(nMaxTargetRangeLevelCount);

		// The save loop indexes this array up to the header count, so the array length and that
		// count must stay equal.
		_arrLevelPlayData = new LevelPlayData[_levelPlayDataHead._nLevelMaxCount.GetValue()];

		_arrDefencePlayData = new ModePlayData[nMaxDefenceLevelCount];
		_arrTargetRangePlayData = new ModePlayData[nMaxTargetRangeLevelCount];

        // This default is written to the option file when none exists, and loading the file
        // replaces it.
        _noAds.SetValue(333);

		for (int n = 0; n < _levelPlayDataHead._nLevelMaxCount.GetValue(); n++)
		{
			_arrLevelPlayData[n]._nStageState.SetValue((int)StageState.NoClear);
			_arrLevelPlayData[n]._nUseArrowCount.SetValue(0);
			_arrLevelPlayData[n]._fClearTime.SetValue(0f);
			_arrLevelPlayData[n]._nStarCount.SetValue(0);
			_arrLevelPlayData[n]._nFailCount.SetValue(0);
			_arrLevelPlayData[n]._nCancelCount.SetValue(0);

			_arrLevelPlayData[n]._nFailCancelCountSum.SetValue(0);
		}

		for (int n = 0; n < nMaxDefenceLevelCount; n++)
		{
			_arrDefencePlayData[n]._nStageState.SetValue((int)StageState.NoClear);
			_arrDefencePlayData[n]._nScore.SetValue(0);
		}

		for (int n = 0; n < nMaxTargetRangeLevelCount; n++)
		{
			_arrTargetRangePlayData[n]._nStageState.SetValue((int)StageState.NoClear);
			_arrTargetRangePlayData[n]._nScore.SetValue(0);
		}

		_pcData._nLevel.SetValue(0);
		_pcData._nExp.SetValue(0);
		_pcData._selectedSkinIdx.SetValue(0);
		_pcData._openSkinList = new List<SInt>();

		// Skin 0 starts unlocked, so the list is never empty after construction.
		_pcData._openSkinList.Add(new SInt(0));

		// All five lists are allocated here so that SavePlayerData can read Count on each of them.
		_skillSelectInfo = new List<int>[5];
		for (int n = 0; n < _skillSelectInfo.Length; n++) {
			_skillSelectInfo[n] = new List<int>();
		}
	}

	public bool GetIsFirstRun()
	{
		return _isFirstRun;
	}

	/// <summary>
	/// Finds the last clear level.
	/// </summary>
	public void FindLastClearLevel()
	{
		// The last clear level becomes the index just before the first NoClear entry. For example,
		// if levels 0 and 1 are cleared and level 2 is NoClear, it becomes 1; if level 0 is
		// NoClear, it becomes -1. If no entry is NoClear, the value stays as it was.
		for (int n = 0; n < _levelPlayDataHead._nLevelMaxCount.GetValue(); n++)
		{
			if (_arrLevelPlayData[n]._nStageState.GetValue() == (int)StageState.NoClear)
			{
				_levelPlayDataHead._nLastClearLevel.SetValue(n - 1);
				break;
			}
		}
	}

	/// <summary>
	/// Lasts the level of the te clear.
	/// </summary>
	/// <param name="nLevelIdx">N level index.</param>
	public void SetLasteClearLevel(int nLevelIdx)
	{
		// Only moves forward, so replaying an earlier level never lowers the recorded progress.
		if (_levelPlayDataHead._nLastClearLevel.GetValue() < nLevelIdx)
		{
			_levelPlayDataHead._nLastClearLevel.SetValue(nLevelIdx);
		}
	}

	/// <summary>
	/// Saves the game data one level.
	/// </summary>
	/// <param name="levelIdx">Level index.</param>
	public void SaveGameDataOneLevel(int levelIdx)
	{
		// Saving one level rewrites the entire game data file in the same way SaveAllGameData
		// does.
		SaveAllGameData();
	}

	public void SaveAllGameData()
	{
		FileStream fileStream;
		CryptoStream cs;
		BinaryWriter writer;
		try
		{
			// FileMode.Create truncates any existing file before the new bytes go in.
			fileStream = new FileStream(_sGameDataFileName, FileMode.Create);

			DESCryptoServiceProvider des = new DESCryptoServiceProvider();
			// The same ASCII bytes are used as both key and IV. DES takes exactly 8 bytes for
			// each, so the key string must stay 8 ASCII characters long.
			des.Key = Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);
			des.IV = Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);
			cs = new CryptoStream(fileStream, des.CreateEncryptor(), CryptoStreamMode.Write);

			writer = new BinaryWriter(cs);
		}
		catch (Exception e)
		{
			// If opening the file or building the cipher throws, the method returns without
			// writing anything.
			return;
		}

		try
		{
			// Layout: version, last clear level, the three counts, then the normal, defence and
			// target range records. LoadGameData reads them back in this same order.
			writer.Write(GameVersion._nGameDataFileVersion);
			writer.Write(_levelPlayDataHead._nLastClearLevel.GetValue());
			writer.Write(_levelPlayDataHead._nLevelMaxCount.GetValue());
			writer.Write(_levelPlayDataHead._nDefenceModeLevelCount.GetValue());
			writer.Write(_levelPlayDataHead._nTargetRangeLevelCount.GetValue());

			//NormalMode
			for (int n = 0; n < _levelPlayDataHead._nLevelMaxCount.GetValue(); n++)
			{
				writer.Write(_arrLevelPlayData[n]._nStageState.GetValue());
				writer.Write(_arrLevelPlayData[n]._nUseArrowCount.GetValue());
				// Clear time is widened to a double on disk. The loader narrows it back to float,
				// and its 8 bytes are why the skip length uses sizeof(double).
				writer.Write((double)_arrLevelPlayData[n]._fClearTime.GetValue());
				writer.Write(_arrLevelPlayData[n]._nStarCount.GetValue());
				writer.Write(_arrLevelPlayData[n]._nFailCount.GetValue());
				writer.Write(_arrLevelPlayData[n]._nCancelCount.GetValue());

				writer.Write(_arrLevelPlayData[n]._nFailCancelCountSum.GetValue());
			}

			//DefenceMode
			for (int n = 0; n < _levelPlayDataHead._nDefenceModeLevelCount.GetValue(); n++)
			{
				writer.Write(_arrDefencePlayData[n]._nStageState.GetValue());
				writer.Write(_arrDefencePlayData[n]._nScore.GetValue());
			}

			//TargetRange
			for (int n = 0; n < _levelPlayDataHead._nTargetRangeLevelCount.GetValue(); n++)
			{
				writer.Write(_arrTargetRangePlayData[n]._nStageState.GetValue());
				writer.Write(_arrTargetRangePlayData[n]._nScore.GetValue());
			}
		}
		catch
		{
		}
		finally
		{
			// The writer is closed first so that the CryptoStream emits its final padded block
			// before the file is closed.
			writer.Close(); //이 과정에서 파일 닫힘
			cs.Close();
			fileStream.Close();
		}
	}
	private static string m_sFileDataEncryptionKey = "PLACEHLD";

	public void LoadGameData()
	{
		// With no game file present, the constructor defaults are written out and the run is
		// marked as the first one.
		if (!System.IO.File.Exists(_sGameDataFileName))
		{
			SaveAllGameData();
			_isFirstRun = true;
		}
		else
		{
			FileStream fileStream;
			CryptoStream cs;
			BinaryReader reader;
			try
			{
				fileStream = new FileStream(_sGameDataFileName, FileMode.Open);

				//파일 읽을 때...
				DESCryptoServiceProvider des = new DESCryptoServiceProvider();
				des.Key = Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);
				des.IV = Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);
				cs = new CryptoStream(fileStream, des.CreateDecryptor(), CryptoStreamMode.Read);

				reader = new BinaryReader(cs);
			}
			catch (Exception e)
			{
				return;
			}

			//파일을 읽기 시작
			try
			{
				int nLoadFileVersion = reader.ReadInt32();

				//버젼이 맞지 않을 때 리턴
				if (nLoadFileVersion != GameVersion._nGameDataFileVersion)
				{
					reader.Close();
					cs.Close();
					fileStream.Close();
					return;
				}

				_levelPlayDataHead._nLastClearLevel.SetValue(reader.ReadInt32());

				// These counts come from the file and may differ from the current array sizes.
				int nSavedLevelCount = reader.ReadInt32();
				int nSavedDefenceLevelCount = reader.ReadInt32();
				int nSavedTargetRangeLevelCount = reader.ReadInt32();

				for (int n = 0; n < nSavedLevelCount; n++)
				{
					if (n >= _arrLevelPlayData.Length)
					{
						// Each normal record is 6 ints plus 1 double, 32 bytes in all. For
						// example, with 12 saved records and an array of 10, records 10 and 11 are
						// skipped as 32 bytes each, so the defence records are still read from the
						// right offset. If fewer records were saved, the remaining entries keep
						// their constructor defaults.
						reader.ReadBytes(sizeof(int) * 6 + sizeof(double));
						continue;
					}
					_arrLevelPlayData[n]._nStageState.SetValue(reader.ReadInt32());
					_arrLevelPlayData[n]._nUseArrowCount.SetValue(reader.ReadInt32());
					_arrLevelPlayData[n]._fClearTime.SetValue((float)reader.ReadDouble());
					_arrLevelPlayData[n]._nStarCount.SetValue(reader.ReadInt32());
					_arrLevelPlayData[n]._nFailCount.SetValue(reader.ReadInt32());
					_arrLevelPlayData[n]._nCancelCount.SetValue(reader.ReadInt32());

					_arrLevelPlayData[n]._nFailCancelCountSum.SetValue(reader.ReadInt32());
				}

				for (int n = 0; n < nSavedDefenceLevelCount; n++)
				{
					if (n >= _arrDefencePlayData.Length)
					{
						// A defence record is a state int and a score int, 8 bytes in all.
						reader.ReadBytes(sizeof(int) * 2);
						continue;
					}
					_arrDefencePlayData[n]._nStageState.SetValue(reader.ReadInt32());
					_arrDefencePlayData[n]._nScore.SetValue(reader.ReadInt32());
				}

				for (int n = 0; n < nSavedTargetRangeLevelCount; n++)
				{
					_arrTargetRangePlayData[n]._nStageState.SetValue(reader.ReadInt32());
					_arrTargetRangePlayData[n]._nScore.SetValue(reader.ReadInt32());
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				// A truncated or undecryptable file throws inside the read block, and the
				// exception is swallowed. Fields read before the failure keep their new values,
				// and the rest keep their earlier ones.
				reader.Close();
				cs.Close();
				fileStream.Close();
			}
		}
	}

	/// <summary>
	/// Gets the BGM flag.
	/// </summary>
	/// <returns><c>true</c>, if BGM flag was gotten, <c>false</c> otherwise.</returns>
	public bool GetBGMFlag()
	{
		return _bgmFlag;
	}

	/// <summary>
	/// Sets the BGM flag.
	/// </summary>
	/// <param name="flag">If set to <c>true</c> flag.</param>
	public void SetBGMFlag(bool flag)
	{
		_bgmFlag = flag;
	}

	/// <summary>
	/// Gets the FX flag.
	/// </summary>
	/// <returns><c>true</c>, if FX flag was gotten, <c>false</c> otherwise.</returns>
	public bool GetFXFlag()
	{
		return _fxFlag;
	}

	/// <summary>
	/// Sets the FX flag.
	/// </summary>
	/// <param name="flag">If set to <c>true</c> flag.</param>
	public void SetFXFlag(bool flag)
	{
		_fxFlag = flag;
	}

	/// <summary>
	/// Gets the shadow flag.
	/// </summary>
	/// <returns><c>true</c>, if shadow flag was gotten, <c>false</c> otherwise.</returns>
	public bool GetShadowFlag()
	{
		return _shadowFlag;
	}

	/// <summary>
	/// Sets the shadow flag.
	/// </summary>
	/// <param name="flag">If set to <c>true</c> flag.</param>
	public void SetShadowFlag(bool flag)
	{
		_shadowFlag = flag;
	}

	public bool GetReviewPopupShow()
	{
		return _reviewPopupShow;
	}

	public void ShowReviewPopup()
	{
		_reviewPopupShow = true;

		SaveOptionData();
	}

    public int GetLastViewDefenceRank()
    {
        return _lastViewDefenceRank;
    }

    public int GetLastViewStoryRank()
    {
        return _lastViewStoryRank;
    }

    /// <summary>
    /// 혈흔 이펙트 플래그 얻기
    /// </summary>
    /// <returns><c>true</c>, if blood effect flag was gotten, <c>false</c> otherwise.</returns>
    public bool GetBloodEffectFlag()
    {
        return _showBloodEffect;
    }

    /// <summary>
    /// 혈흔 이펙트 플래그 설정
    /// </summary>
    /// <param name="flag">If set to <c>true</c> flag.</param>
    public void SetBloodEffectFlag(bool flag)
    {
        _showBloodEffect = flag;
    }

    /// <summary>
    /// 조이스틱 스케일 얻기
    /// </summary>
    /// <returns>The joystick scale.</returns>
    public float GetJoystickScale()
    {
        return _joystickScale;
    }

    /// <summary>
    /// 조이스틱 스케일 설정
    /// </summary>
    /// <param name="s">S.</param>
    public void SetJoystickScale(float s)
    {
		_joystickScale = s;
    }

    public void SetNoAds(int num)
    {
        _noAds.SetValue(num);
    }

    public int GetNoAds()
    {
        return _noAds.GetValue();
    }

    /// <summary>
    /// 모드 랭크 뷰 설정
    /// </summary>
    /// <param name="defenceRank">Defence rank.</param>
    /// <param name="storyRank">Story rank.</param>
    public void ModeRankView(int defenceRank, int storyRank)
	{
        _lastViewDefenceRank = defenceRank;
        _lastViewStoryRank = storyRank;

		SaveOptionData();
	}

	/// <summary>
	/// These paths are built once, from Application.persistentDataPath, when the class is first
	/// used.
	/// </summary>
	private static string _sGameDataFileName = Application.persistentDataPath + "/GD.dat";
	private static string _sOptionDataFileName = Application.persistentDataPath + "/OD.dat";
	private static string _sPCDataFileName = Application.persistentDataPath + "/PD.dat";

	/// <summary>
	/// Saves the option data.
	/// </summary>
	public void SaveOptionData()
	{
		FileStream fileStream;
		try
		{
			// The option file is written without encryption, and its fields are written directly
			// to the file stream.
			fileStream = new FileStream(_sOptionDataFileName, FileMode.Create);
		}
		catch (Exception e)
		{
			return;
		}

		BinaryWriter writer;
		try
		{
			writer = new BinaryWriter(fileStream);
		}
		catch (Exception e)
		{
			return;
		}

		try
		{
			// Layout: version, the three flags, the review-shown flag, both rank ints, the blood
			// flag, the scale in hundredths, then the no-ads value. LoadOptionData reads back the
			// same sequence.
			writer.Write(GameVersion._nOptionDataFileVersion);

			writer.Write(_bgmFlag);
			writer.Write(_fxFlag);
			writer.Write(_shadowFlag);
			writer.Write(_reviewPopupShow);
			writer.Write(_lastViewDefenceRank);
			writer.Write(_lastViewStoryRank);
			writer.Write(_showBloodEffect);
			// The int cast truncates. For example, 1.25 is stored as 125, and 1.257 is also stored
			// as 125, so it loads back as 1.25.
			writer.Write((int)(_joystickScale * 100));
            writer.Write(_noAds.GetValue());
		}
		catch
		{
		}
		finally
		{
			writer.Close(); //이 과정에서 파일 닫힘
			fileStream.Close();
		}
	}

	/// <summary>
	/// Loads the option data.
	/// </summary>
	public void LoadOptionData()
	{
		if (!System.IO.File.Exists(_sOptionDataFileName))
		{
			// With no option file present, the current in-memory option values are written out as
			// the new file.
			SaveOptionData();
		}
		else
		{
			FileStream fileStream;
			try
			{
				fileStream = new FileStream(_sOptionDataFileName, FileMode.Open);
			}
			catch (Exception e)
			{
				return;
			}

			//파일 읽을 때...
			BinaryReader reader;
			try
			{
				reader = new BinaryReader(fileStream);
			}
			catch (Exception e)
			{
				return;
			}

			//파일을 읽기 시작
			try
			{
				//파일 버젼
				int nLoadFileVersion = reader.ReadInt32();

				//버젼이 맞지 않을 때 리턴
				if (nLoadFileVersion != GameVersion._nOptionDataFileVersion)
				{
					reader.Close();
					fileStream.Close();
					return;
				}

				_bgmFlag = reader.ReadBoolean();
				_fxFlag = reader.ReadBoolean();
				_shadowFlag = reader.ReadBoolean();
				_reviewPopupShow = reader.ReadBoolean();
				_lastViewDefenceRank = reader.ReadInt32();
				_lastViewStoryRank = reader.ReadInt32();
				_showBloodEffect = reader.ReadBoolean();
				// The stored hundredths are read into the float and then divided by 100, which
				// reverses the scaling used on save.
				_joystickScale = reader.ReadInt32();
				_joystickScale /= 100f;
                _noAds.SetValue(reader.ReadInt32());
			}
			catch (Exception)
			{
			}
			finally
			{
				reader.Close();
				fileStream.Close();
			}
		}
	}

	public void SavePlayerData()
	{
		FileStream fileStream;
		CryptoStream cs;
		BinaryWriter writer;
		try
		{
			fileStream = new FileStream(_sPCDataFileName, FileMode.Create);

			DESCryptoServiceProvider des = new DESCryptoServiceProvider();
			des.Key = Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);
			des.IV = Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);
			cs = new CryptoStream(fileStream, des.CreateEncryptor(), CryptoStreamMode.Write);

			writer = new BinaryWriter(cs);
		}
		catch (Exception e)
		{
			return;
		}

		try
		{

			writer.Write(GameVersion._nPlayerDataFileVersion);

			writer.Write(_pcData._nLevel.GetValue());
			writer.Write(_pcData._nExp.GetValue());

			writer.Write(_pcData._selectedSkinIdx.GetValue());
			writer.Write(_pcData._openSkinList.Count);
			for (int n = 0; n < _pcData._openSkinList.Count; n++) {
				// Each skin value is stored as value*48*(n+1)+n, where n is its position in the
				// list. For example, skin 3 at position 1 is stored as 3*48*2+1 = 289.
				// LoadPlayerData reverses this exact formula, so the two must change together.
				writer.Write(_pcData._openSkinList[n].GetValue() * 48 * (n + 1) + n);
			}

			// Each of the five lists is written as its count followed by its entries, in array
			// order.
			for (int n = 0; n < _skillSelectInfo.Length; n++) {
				writer.Write(_skillSelectInfo[n].Count);
				for (int j = 0; j < _skillSelectInfo[n].Count; j++) {
					writer.Write(_skillSelectInfo[n][j]);
				}
			}
		}
		catch
		{
		}
		finally
		{
			writer.Close(); //이 과정에서 파일 닫힘
			cs.Close();
			fileStream.Close();
		}
	}

	public void LoadPlayerData()
	{
		if (!System.IO.File.Exists(_sPCDataFileName))
		{
			SavePlayerData();
		}
		else
		{
			FileStream fileStream;
			CryptoStream cs;
			BinaryReader reader;
			try
			{
				fileStream = new FileStream(_sPCDataFileName, FileMode.Open);

				//파일 읽을 때...
				DESCryptoServiceProvider des = new DESCryptoServiceProvider();
				des.Key = Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);
				des.IV = Encoding.ASCII.GetBytes(m_sFileDataEncryptionKey);
				cs = new CryptoStream(fileStream, des.CreateDecryptor(), CryptoStreamMode.Read);

				reader = new BinaryReader(cs);
			}
			catch (Exception e)
			{
				return;
			}

			//파일을 읽기 시작
			try
			{
				int nLoadFileVersion = reader.ReadInt32();

				//버젼이 맞지 않을 때 리턴
				if (nLoadFileVersion != GameVersion._nPlayerDataFileVersion)
				{
					reader.Close();
					cs.Close();
					fileStream.Close();
					return;
				}

				_pcData._nLevel.SetValue(reader.ReadInt32());
				_pcData._nExp.SetValue(reader.ReadInt32());

				_pcData._selectedSkinIdx.SetValue(reader.ReadInt32());
				int openedSkinCount = reader.ReadInt32();
				List<SInt> openSkinList = new List<SInt>();
				for (int n = 0; n < openedSkinCount; n++) {
					// Reverses the save formula. For example, (289-1)/48/2 = 3 at position 1.
					// Integer division gives back the exact value only for numbers that were
					// written by this formula.
					openSkinList.Add(new SInt((reader.ReadInt32() - n) / 48 / (n + 1)));
				}
				// The list is replaced only after every skin entry has been read. If a read throws
				// partway through, the previous list stays in place.
				_pcData._openSkinList = openSkinList;

				for (int n = 0; n < _skillSelectInfo.Length; n++) {
					int nSkillCount = reader.ReadInt32();
					for (int j = 0; j < nSkillCount; j++) {
						// Loaded entries are appended to whatever each list already holds.
						_skillSelectInfo[n].Add(reader.ReadInt32());
					}
				}

			}
			catch (Exception)
			{
			}
			finally
			{
				reader.Close();
				cs.Close();
				fileStream.Close();
			}
		}
	}

	/// <summary>
	/// 세이브 파일 모두 삭제.
	/// </summary>
	public void DeleteAllSaveFile()
	{
		// File.Delete does not throw when a file is missing. The in-memory values stay as they are
		// until the next load or save.
		System.IO.File.Delete(_sGameDataFileName);
		System.IO.File.Delete(_sOptionDataFileName);
		System.IO.File.Delete(_sPCDataFileName);
	}

	public void LoadAllData()
	{
		// Each loader opens its own file independently. A failure in one does not stop the others,
		// and any missing file is created from the current in-memory values.
		LoadGameData();
		LoadOptionData();
		LoadPlayerData();
	}
}
