using UnityEngine;

/// <summary>
/// 카메라 매니저. 카메라 흔들기.
/// </summary>
public class CameraMgr : MonoBehaviour
{
	public enum ShakePattern
	{
		Mix
	}

	public enum ShakeDecreaseType
	{
		Sin
	}

	bool _isShake = false;

	/// <summary>
	/// 흔들기 시작한 위치.
	/// </summary>
	Vector3 _shakeOriginPos;
	float _fShakeTime;
	float _fShakeTimer;
	int _nShakeCount;
	float _fShakePower;

	/// <summary>
	/// 카메라 흔들기 시작.
	/// </summary>
	/// <param name="time">흔드는 시간.</param>
	/// <param name="count">흔드는 횟수.</param>
	/// <param name="power">흔들림 폭.</param>
	/// <param name="pattern">Mix : x, y 둘 다.</param>
	/// <param name="decrease">Sin : 사인 곡선으로 감소.</param>
	public void SetShake(float time, int count, float power, ShakePattern pattern, ShakeDecreaseType decrease)
	{
		if (!_isShake) {
			_shakeOriginPos = transform.position;
		}
		_isShake = true;
		_fShakeTime = time;
		_fShakeTimer = 0f;
		_nShakeCount = count;
		_fShakePower = power;
	}

	void Update()
	{
		if (!_isShake) {
			return;
		}

		_fShakeTimer += Time.deltaTime;
		if (_fShakeTimer >= _fShakeTime) {
			transform.position = _shakeOriginPos;
			_isShake = false;
			return;
		}

		float rate = _fShakeTimer / _fShakeTime;
		float power = _fShakePower * Mathf.Sin ((1f - rate) * Mathf.PI * 0.5f);
		float angle = rate * _nShakeCount * Mathf.PI * 2f;
		transform.position = _shakeOriginPos + new Vector3 (Mathf.Sin (angle) * power, Mathf.Cos (angle) * power, 0f);
	}
}
