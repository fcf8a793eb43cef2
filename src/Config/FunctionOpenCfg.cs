/*
 * Serializable FunctionOpenCfgTbl row holding an id and name, an FmOpenCond list, a targetpos, an
 * icon and two description strings, isClearNotice and isClearEffect ints, and a noShow int list.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class FunctionOpenCfg
    {
		public int id;
		public string name;
		public List<FmOpenCond> fmOpenCond;
		public int targetpos;
		public string icon;
		public string desc;
		public string itemDesc;
		public int isClearNotice;
		public int isClearEffect;
		public List<int> noShow;
    }
}
