/*
 * Serializable entry made of str1 to str3, operdesc and icon strings, with an int id.
 */
using System;

namespace Config
{
    [Serializable]
    public class DescType
    {
		public string str1;
		public string str2;
		public string str3;
		public string operdesc;
		public string icon;
		public int id;
    }
}
