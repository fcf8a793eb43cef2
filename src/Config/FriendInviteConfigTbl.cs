/*
 * ScriptableObject asset that stores FriendInviteData rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class FriendInviteConfigTbl : ScriptableObject
    {
        public List<FriendInviteData> data;
    }
}
