using UnityEngine;

/// <summary>
/// 바닥 평면(x, z) 기하 계산.
/// </summary>
public static class MyUtil
{
	/// <summary>
	/// (dx, dz) 방향을 바라보는 Y축 회전값(도).
	/// </summary>
	public static float GetAngle(float dx, float dz)
	{
		return Mathf.Atan2(dx, dz) * Mathf.Rad2Deg;
	}

	/// <summary>
	/// 선분 p1-p2 와 선분 p3-p4 가 교차하는지.
	/// </summary>
	public static bool GetCross(Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4)
	{
		return GetCCW(p1, p2, p3) * GetCCW(p1, p2, p4) < 0 && GetCCW(p3, p4, p1) * GetCCW(p3, p4, p2) < 0;
	}

	/// <summary>
	/// a-b 에 대해 c가 어느 쪽인지(외적의 y값).
	/// </summary>
	static float GetCCW(Vector3 a, Vector3 b, Vector3 c)
	{
		return (b.x - a.x) * (c.z - a.z) - (b.z - a.z) * (c.x - a.x);
	}

	/// <summary>
	/// 직선 start-end 위에서 center에 가장 가까운 점. y값은 직선을 따라감.
	/// </summary>
	public static Vector3 GetCrossIntersectionPoint(Vector3 start, Vector3 end, Vector3 center)
	{
		Vector3 line = end - start;
		float lengthSqr = line.x * line.x + line.z * line.z;
		if (lengthSqr == 0f) {
			return start;
		}
		float t = ((center.x - start.x) * line.x + (center.z - start.z) * line.z) / lengthSqr;
		return start + line * t;
	}

	/// <summary>
	/// v를 Y축으로 angle(도) 만큼 회전.
	/// </summary>
	public static Vector3 RotateVectorYAngle(Vector3 v, float angle)
	{
		float rad = angle * Mathf.Deg2Rad;
		float cos = Mathf.Cos(rad);
		float sin = Mathf.Sin(rad);
		return new Vector3(v.x * cos + v.z * sin, v.y, -v.x * sin + v.z * cos);
	}

	/// <summary>
	/// 직선 a1-a2 와 직선 b1-b2 의 교점. y값은 a1-a2 를 따라감.
	/// 평행이면 a2.
	/// </summary>
	public static Vector3 GetIntersection(Vector3 a1, Vector3 a2, Vector3 b1, Vector3 b2)
	{
		Vector3 a = a2 - a1;
		Vector3 b = b2 - b1;
		float denom = a.x * b.z - a.z * b.x;
		if (denom == 0f) {
			return a2;
		}
		float t = ((b1.x - a1.x) * b.z - (b1.z - a1.z) * b.x) / denom;
		return a1 + a * t;
	}
}
