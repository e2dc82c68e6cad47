using System.Collections.Generic;

/// <summary>
/// 게임 데이터 파일 헤더.
/// </summary>
public struct LevelPlayDataHeadInfo
{
	public SInt _nLastClearLevel;
	public SInt _nLevelMaxCount;
	public SInt _nDefenceModeLevelCount;
	public SInt _nTargetRangeLevelCount;
}

/// <summary>
/// 스토리 모드 레벨 하나의 플레이 기록.
/// </summary>
public struct LevelPlayData
{
	public SInt _nStageState;
	public SInt _nUseArrowCount;
	public SFloat _fClearTime;
	public SInt _nStarCount;
	public SInt _nFailCount;
	public SInt _nCancelCount;
	public SInt _nFailCancelCountSum;
}

/// <summary>
/// 디펜스, 사격장 모드 스테이지 하나의 플레이 기록.
/// </summary>
public struct ModePlayData
{
	public SInt _nStageState;
	public SInt _nScore;
}

/// <summary>
/// 플레이어 데이터.
/// </summary>
public struct PCData
{
	public SInt _nLevel;
	public SInt _nExp;
	public SInt _selectedSkinIdx;
	public List<SInt> _openSkinList;
}
