/*
 * Serializable pair of a string type and an int num, the same shape as CurNum.
 */
using System;

namespace Config
{
    [Serializable]
    public class CurTypeNum
    {
		public string type;
		public int num;
    }
}
