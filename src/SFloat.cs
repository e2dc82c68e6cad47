/// <summary>
/// float 값 하나를 담는 구조체.
/// </summary>
public struct SFloat
{
	float _fValue;

	public void SetValue(float value)
	{
		_fValue = value;
	}

	public float GetValue()
	{
		return _fValue;
	}
}
