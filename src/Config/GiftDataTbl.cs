/*
 * ScriptableObject asset that stores GiftData rows in one serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Config
{
	public class GiftDataTbl : ScriptableObject
    {
	    public List<GiftData> data;
    }
}
