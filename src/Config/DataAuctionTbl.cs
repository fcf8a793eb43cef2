/*
 * ScriptableObject asset that holds CfgAuction rows in its serialized data list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
    public class DataAuctionTbl : ScriptableObject
    {
        public List<CfgAuction> data;
    }
}
