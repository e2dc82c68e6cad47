/// <summary>
/// int 값 하나를 담는 구조체.
/// </summary>
public struct SInt
{
	int _nValue;

	public SInt(int value)
	{
		_nValue = value;
	}

	public void SetValue(int value)
	{
		_nValue = value;
	}

	public int GetValue()
	{
		return _nValue;
	}
}
