/*
 * Serializable pair of keyStr and valueStr strings.
 */
using System;

namespace Config
{
    [Serializable]
    public class FunExString
    {
		public string keyStr;
		public string valueStr;
    }
}
