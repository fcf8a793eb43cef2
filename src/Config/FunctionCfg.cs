/*
 * Serializable FunctionCfgTbl row with an id, icon, name, a UiLocation and int index, hint and
 * display settings; FuncCfg holds these same fields plus three more.
 */
using System;
using Config;

namespace Config
{
    [Serializable]
    public class FunctionCfg
    {
		public int id;
		public string icon;
		public string name;
		public UiLocation ui;
		public int typeIndex;
		public int openIndex;
		public int openHint;
		public int needPointHint;
		public int pointLimit;
		public int needExtendShow;
		public int willHideInSpecial;
		public int defaultOrder;
    }
}
