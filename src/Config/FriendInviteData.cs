/*
 * Serializable row of an id and a desc with InviteCondition and RewardGoods lists, stored by
 * FriendInviteConfigTbl.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class FriendInviteData
    {
		public int id;
		public string desc;
		public List<InviteCondition> condition;
		public List<RewardGoods> rewardGoods;
    }
}
