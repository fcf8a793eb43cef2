/*
 * Serializable pair of a finishTipsType int and a string value.
 */
using System;

namespace Config
{
    [Serializable]
    public class FinishTips
    {
		public int finishTipsType;
		public string value;
    }
}
