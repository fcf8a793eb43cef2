/*
 * Serializable pair of a string type and an int num.
 */
using System;

namespace Config
{
    [Serializable]
	///<summary>
    ///货币
    ///</summary>
    public class CurrnecyList
    {
		public string type;
		public int num;
    }
}
