/*
 * Math and selection helpers for animation and ball logic. They pick random clip names, measure
 * signed turn angles around the vertical axis, and flag animation names that need short
 * transitions. For ball trajectories they compare floats with a 1e-6 tolerance. The goal checks
 * use that comparison with the goal sizes in Constants, and an end position is clamped only when
 * it already counts as inside the goal.
 */
using UnityEngine;

public static class ActionUtils
{
	/// <summary>
	/// One shared generator serves every call, so successive picks come from a single sequence.
	/// </summary>
	public static System.Random ran = new System.Random();

	/// <summary>
	/// 从字符串数组中按均匀分布随机选出一个元素
	/// </summary>
	/// <returns>The chosen one.</returns>
	/// <param name="array">Array.</param>
	public static string RandomChooseOneFromArray(string[] array)
	{
		if (array.Length == 1)
		{
			return array [0];
		}
		// Next(n) returns an index from 0 to n-1 with equal chance.
		var index = ran.Next(array.Length);
		return array [index];
	}

	/// <summary>
	/// 计算两个方向之间的夹角
	/// </summary>
	/// <returns>The angle.</returns>
	/// <param name="from">单位方向</param>
	/// <param name="to">单位方向</param>
	public static float CalculateRotationAngle(Vector3 from, Vector3 to)
	{
		var ret = Vector3.Angle(from, to);
		// The sign of the cross product's y gives the turn direction around Unity's up axis. From
		// (0,0,1) to (1,0,0) the cross product is (0,1,0), so a right turn gives +90 and a left
		// turn gives -90.
		if (Vector3.Cross(from, to).y < 0)
		{
			ret *= -1;
		}
		return ret;
	}

	public static float CalculateRotationAngle(Quaternion from, Quaternion to)
	{
		var axis = Vector3.up;
		var fromAngle = 0.0f;
		from.ToAngleAxis(out fromAngle, out axis);
		// Multiplying the angle by the axis' y signs it by turn direction; this is exact only for
		// rotations about the vertical axis.
		fromAngle *= axis.y;
		var toAngle = 0.0f;
		to.ToAngleAxis(out toAngle, out axis);
		toAngle *= axis.y;
		var ret = toAngle - fromAngle;
		// The difference is wrapped into (-180, 180]: from 350 to 10 the raw -340 becomes +20.
		if (ret > 180.0f)
		{
			ret -= 360.0f;
		}
		else if (ret <= -180.0f)
		{
			ret += 360.0f;
		}
		return ret;
	}

    public static float CalculateTransitionPercent(string name)
    {
        return 1;
    }

    public static bool ShouldUseLessFrameToTransition(string name)
    {
        //保护：左手垫球、右手垫球、二传、扣球、拦网：短时间转换
        return name != null && (name.Equals("B_D003") || name.Equals("B_D003_1") || name.Equals("B_D014") || name.Equals("B_D013") || name.Equals("B_D012") || name.Equals("B_D024") || name.Equals("B_D025") || name.Equals("B_D026") || name.Equals("B_D027") || name.Equals("B_D028") || name.Equals("B_D029") || name.Equals("B_D030") || name.Equals("B_E005") || name.Equals("B_E009") || name.Equals("D_Q006_1") || name.Equals("D_Q008") || name.Equals("D_Q013") || name.Equals("C_C002"));
    }

    //----------------跳动球专用-------------------//

    public static int Sign(float f)
	{
		// Values within 1e-6 of zero count as zero, so CmpF treats nearly equal floats as equal.
		if (f > 0.000001f)
		{
			return 1;
		}
		if (f < -0.000001f)
		{
			return -1;
		}
		return 0;
	}

	public static float RoundWithMinStep(float number, float precision)
	{
		// The value is rounded to the nearest multiple of precision, with precision as the floor.
		// With a precision of 0.1, 0.26 gives 0.3, while 0.04 rounds to 0 and returns 0.1.
		float nearRes = Mathf.Round(number / precision) * precision;
		return (nearRes < precision) ? precision : nearRes;
	}

	public static int CmpF(float a, float b)
	{
		return Sign(a - b);
	}

	public static Vector3 AdjustGoalEndPosition(Vector3 endPosition)
	{
		if (IsInGoal(endPosition))
		{
			var ret = endPosition;
			// Both axes are pulled in by the ball radius so the ball stays fully inside the frame.
			// An x of 3.75 becomes 3.7 and a y of 0.05 becomes 0.1, and the sign of x is kept.
			ret.x = Mathf.Sign(endPosition.x) * Mathf.Min(Mathf.Abs(endPosition.x), Constants.GoalPostHalfDistance - Constants.BallRadius);
			ret.y = Mathf.Clamp(endPosition.y, Constants.BallRadius, Constants.GoalCrossbarHeight - Constants.BallRadius);
			return ret;
		}
		return endPosition;
	}

	public static bool IsInGoal(Vector3 target)
	{
		// Only height above the crossbar and width past the posts are tested, so there is no lower
		// bound on y and no z check.
		return !IsShootHigh(target.y) && !IsShootWide(target.x);
	}

	public static bool IsShootWide(float width)
	{
		// A width counts as wide only if it exceeds the post distance by more than 1e-6, so a
		// point exactly on the post is inside.
		return CmpF(Mathf.Abs(width), Constants.GoalPostHalfDistance) > 0;
	}

	public static bool IsShootHigh(float height)
	{
		return CmpF(height, Constants.GoalCrossbarHeight) > 0;
	}
}
