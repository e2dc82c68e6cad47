using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 인게임 매니저. 게임 모드, 일시정지, 배속, 날고 있는 화살 수 관리.
/// </summary>
public class InGameMgr : MonoBehaviour
{
	public enum InGameMode
	{
		Story,
		Defence,
		TargetRange
	}

	public static InGameMgr instance;

	public InGameMode _eInGameMode;

	public CameraMgr _cameraMgr;

	/// <summary>
	/// 스테이지의 NPC 목록.
	/// </summary>
	public List<GameObject> _listNPC = new List<GameObject>();

	/// <summary>
	/// 게임 배속(1 기본).
	/// </summary>
	float _fGameSpeed = 1f;

	/// <summary>
	/// 날고 있는 화살 수.
	/// </summary>
	int _nLiveArrowCount = 0;

	Action<bool> _noticePause;
	Action<float> _noticeChangeGameSpeed;

	void Awake()
	{
		instance = this;
	}

	public int GetNPCCount()
	{
		return _listNPC.Count;
	}

	public void AddNoticePause(Action<bool> notice)
	{
		_noticePause += notice;
	}

	public void DeleteNoticePause(Action<bool> notice)
	{
		_noticePause -= notice;
	}

	public void AddNoticeChangeGameSpeed(Action<float> notice)
	{
		_noticeChangeGameSpeed += notice;
	}

	public void DeleteNoticeChangeGameSpeed(Action<float> notice)
	{
		_noticeChangeGameSpeed -= notice;
	}

	/// <summary>
	/// 일시정지 설정 후 노티.
	/// </summary>
	/// <param name="pause">True : 일시정지 / False : 일시정지 해제.</param>
	public void SetPause(bool pause)
	{
		if (_noticePause != null) {
			_noticePause (pause);
		}
	}

	/// <summary>
	/// 배속 설정 후 노티.
	/// </summary>
	public void SetGameSpeed(float speed)
	{
		_fGameSpeed = speed;
		if (_noticeChangeGameSpeed != null) {
			_noticeChangeGameSpeed (speed);
		}
	}

	public float GetGameSpeed()
	{
		return _fGameSpeed;
	}

	/// <summary>
	/// 배속 적용된 델타 타임.
	/// </summary>
	/// <param name="ignoreGameSpeed">True : 배속 무시.</param>
	public float GetInGameDeltaTime(bool ignoreGameSpeed)
	{
		if (ignoreGameSpeed) {
			return Time.deltaTime;
		}
		return Time.deltaTime * _fGameSpeed;
	}

	public void AddLiveArrow(int count)
	{
		_nLiveArrowCount += count;
	}

	/// <summary>
	/// 살아있는 화살 수 감소.
	/// </summary>
	/// <param name="destroy">True : 화살 오브젝트 파괴.</param>
	public void DistroyLiveArrow(GameObject arrow, bool destroy)
	{
		_nLiveArrowCount--;
		if (destroy) {
			Destroy (arrow);
		}
	}

	public int GetLiveArrowCount()
	{
		return _nLiveArrowCount;
	}
}
