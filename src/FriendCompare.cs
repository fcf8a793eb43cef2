/*
 * Orders friends by status times 10000 plus level, highest key first, for list sorting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Config;
using NetProtocol;

public class FriendCompare : IComparer<FriendInfo>
{
    public int Compare(FriendInfo x, FriendInfo y)
    {
        return y.lv+y.status * 10000 - (x.lv + x.status * 10000);
    }
}
