/*
 * Serializable pair made of one string field and one int field.
 */
using System;

namespace Config
{
    [Serializable]
    public class Cv
    {
		public string c;
		public int v;
    }
}
