/*
 * Serializable goods entry of id, num, bind and chance integers.
 */
using System;

namespace Config
{
    [Serializable]
    public class EvolutionPackageGoodsList
    {
		public int id;
		public int num;
		public int bind;
		public int chance;
    }
}
