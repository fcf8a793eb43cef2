/*
 * ScriptableObject asset that holds GuildUplv rows in its serialized data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataGuildTbl : ScriptableObject
    {
        public List<GuildUplv> data;
    }
}
