using UnityEngine;

/// <summary>
/// UI 패널 이동.
/// </summary>
public class UIMovingCtrl : MonoBehaviour
{
	/// <summary>
	/// 이동 위치 목록.
	/// </summary>
	public Vector3[] _arrMovePosition;

	/// <summary>
	/// 이동하는 시간.
	/// </summary>
	public float _moveTime;

	bool _isMove = false;
	Vector3 _startPosition;
	Vector3 _targetPosition;
	float _fMoveTimer;

	/// <summary>
	/// idx 위치에 바로 세움.
	/// </summary>
	public void SetPosition(int idx)
	{
		transform.position = _arrMovePosition [idx];
	}

	/// <summary>
	/// 지금 위치에서 idx 위치 + (x, y, z) 로 _moveTime 동안 이동.
	/// </summary>
	public void StartMove(int idx, float x, float y, float z)
	{
		_startPosition = transform.position;
		_targetPosition = _arrMovePosition [idx] + new Vector3 (x, y, z);
		_fMoveTimer = 0f;
		_isMove = true;
	}

	void Update()
	{
		if (!_isMove) {
			return;
		}

		_fMoveTimer += Time.deltaTime;
		if (_fMoveTimer >= _moveTime) {
			transform.position = _targetPosition;
			_isMove = false;
		} else {
			transform.position = Vector3.Lerp (_startPosition, _targetPosition, _fMoveTimer / _moveTime);
		}
	}
}
