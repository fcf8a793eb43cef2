using UnityEngine;

public class SpeedUtil
{
    
    /// <summary>
    /// ArrivalVelocity Calculates a new velocity vector as it approaches a target position. 
    /// Calculate the desired velocity toward the target.
    /// </summary> 
    ///  /// <param name="seekPos">目标点坐标.</param>
    /// <param name="position">当前坐标.</param>
    /// <param name="currentVelocity">速度.</param>
    public static Vector3 ArrivalVelocity(Vector3 seekPos, Vector3 position, Vector3 currentVelocity, int curSpeed)
    {
        // The steering uses only the XY plane, so depth is dropped before normalising.
        Vector3 tTargetOffset = seekPos - position;
        tTargetOffset.z = 0;
        tTargetOffset.Normalize();

        Vector3 desiredVelocity = 25 * tTargetOffset;

        // The result is renormalised, so only the direction is steered and the magnitude comes
        // from GetSpeed. For example, speed 50 gives 2.
        Vector3 tso = currentVelocity + desiredVelocity * Time.deltaTime;
        tso.Normalize();
        tso *= GetSpeed(curSpeed);

        return tso;

    }

    #region 根据速度计算 xy方向的移动速度.

    /// <summary>
    /// 通过速度计算出xy轴上的速度
    /// </summary>
    /// <returns></returns>
    /// <param name="speed">速度.</param>
    public static float GetSpeed(int speed)
    {
        // A larger speed value gives a smaller step, and speed 0 divides by zero.
        return 100f/speed;
    }

    internal static float GetSpeed(float distance, int speed)
    {
        // For example, speed 100 gives ceil(2.4)=3, so the result is 0.03125.
        float speedTotal = Mathf.Ceil(speed * 0.024f);
        float speedP = 0.09375f / speedTotal;
        return speedP;
    }
    #endregion
}
