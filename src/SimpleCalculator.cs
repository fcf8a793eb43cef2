/*
 * Static helpers for gameplay and UI: sorting a 2D vector into one of eight compass directions, Z
 * rotations for those directions, shortening numbers above ten thousand with a localized suffix
 * from OTManager, and page arithmetic.
 */
using UnityEngine;
using PrireLin.Log;
using PrireLin;
using System;

/// <summary>
/// 简单计算器.
/// </summary>
static class SimpleCalculator
{
    /// <summary>
    /// 计算方向枚举.
    /// </summary>
    public enum CommonDirection
    {
        None = 0, 
        NORTH,
        NORTHEAST,
        EAST, 
        SOUTHEAST,
        SOUTH, 
        SOUTHWEST,
        WEST, 
        NORTHWEST

    }

    // Tan30
    private static float Tan30 = Mathf.Sqrt(3)/3;

    // Tan60
    private static float Tan60 = Mathf.Sqrt(3);

    #region 方向

    /// <summary>
    /// The Z rotations step by -45 degrees per compass point, clockwise from NORTH, in the same
    /// order as CommonDirection.
    /// </summary>
    public static Vector3 NORTH = new Vector3(0, 0, 0);

    public static Vector3 NORTHEAST = new Vector3(0, 0, -45);

    public static Vector3 EAST = new Vector3(0, 0, -90);

    public static Vector3 SOUTHEAST = new Vector3(0, 0, -135);

    public static Vector3 SOUTH = new Vector3(0, 0, -180);

    public static Vector3 SOUTHWEST = new Vector3(0, 0, -225);

    public static Vector3 WEST = new Vector3(0, 0, -270);

    public static Vector3 NORTHWEST = new Vector3(0, 0, -315);

    #endregion

    #region 方向相关方法.
    /// <summary>
    /// 计算2D坐标系下的方向.
    /// </summary>
    /// <returns>The direction.</returns>
    /// <param name="x">The x coordinate.</param>
    /// <param name="y">The y coordinate.</param>
    public static CommonDirection CalDirection(float x, float y)
    {
        // Picks the quadrant and passes the coordinates to the helper, swapped where needed so
        // that directions within each quadrant run clockwise. For example, (1, 1) calls
        // CalDirection(1, 1, NORTH); slope 1 lies between Tan30 and Tan60, so the result is
        // NORTHEAST. (0, 0) matches no branch and returns None.
        CommonDirection direction = CommonDirection.None;
        if (y > 0 && x >= 0)
        { 
            direction = CalDirection(y,x,CommonDirection.NORTH);
        }
        else if (y <= 0 && x > 0)  
        {
            direction = CalDirection(x, y, CommonDirection.EAST);
        }
        else if (y < 0 && x <= 0)  
        {
            direction = CalDirection(y,x,CommonDirection.SOUTH);
        }
        else if (y >= 0 && x < 0)  
        {
            direction = CalDirection(x,y,CommonDirection.WEST);
        }
        
        return direction;
    }
    
    /// <summary>
    /// Cals the direction.
    /// </summary>
    /// <returns>The direction.</returns>
    /// <param name="x">The x coordinate.</param>
    /// <param name="y">The y coordinate.</param>
    /// <param name="direction">Direction.</param>
    private static CommonDirection CalDirection(float x, float y, CommonDirection direction)
    {

        // k measures how far the vector turns away from the base direction. Below Tan30 the base
        // is kept, between Tan30 and Tan60 it moves one step clockwise, and above Tan60 two steps.
        // A slope exactly equal to Tan30 or Tan60 matches no branch and keeps the base.
        CommonDirection tDirection = direction;
        
        if (x == 0 || y == 0)
        {
            tDirection =  direction;
        }else {
            
            float k = Math.Abs(y / x);
            if (k < Tan30)
            {
                tDirection = direction;
            }
            else if (k > Tan30 && k < Tan60) 
            {
                tDirection = direction + 1;
            }
            else if (k > Tan60)
            {
                tDirection = direction + 2;
                if (tDirection > CommonDirection.NORTHWEST)
                {
                    // Wraps past NORTHWEST: from WEST, two steps give 9, which becomes 1, NORTH.
                    tDirection -= 8;
                }
            }
        }
        
        return tDirection;
        
    }


    #endregion

    #region 数字格式化相关


    public static string FormatNum_Tenthousand(int num)
    {
        float tmpnum = num;
        string backString = num.ToString();
        // Only values strictly above 10000 are scaled. 123456 gives "12.35" plus the localized
        // suffix, while 10000 stays "10000".
        if (num > Math.Pow(10, 4))
        {
            tmpnum = tmpnum / (float)(Math.Pow(10, 4));
            backString = tmpnum.ToString("f2")+PrireLin.Managers.OTManager.instance.GetOT("TENTHOUSAND");
        }

        return backString;

    }


    public static string FormatNum_Tenthousand_NoPoint(int num)
    {
        float tmpnum = num;
        string backString = num.ToString();
        if (num > Math.Pow(10, 4))
        {
            tmpnum = tmpnum / (float)(Math.Pow(10, 4));
            // f0 drops the decimals, so 123456 becomes "12" plus the suffix.
            backString = tmpnum.ToString("f0") + PrireLin.Managers.OTManager.instance.GetOT("TENTHOUSAND");
        }

        return backString;

    }
    #endregion

    #region 与分页有关的数据计算公式
    public static int CalMaxPage(int total, int num)
    {
        // Float division, then ceiling: 25 items at 10 per page give 3 pages.
        return Mathf.CeilToInt(total / (float)num);
    }

    public static int WorkOutPageDataNum(int page, int length, int total)
    {

        int datalen = length;

        // With page 3, length 10 and total 25, 30 > 25, so the result is 25 % 10 = 5 items. Page 2
        // gives the full 10.
        if (page * length > total)
        {
            datalen = total % length;
        }

        return datalen;
    }
    #endregion
}
