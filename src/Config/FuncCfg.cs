/*
 * Serializable FuncCfgTbl row holding an id, icon, name, a UiLocation and int settings. Compared
 * with FunctionCfg it adds parentId, isActivityOpen and isClickDisapper.
 */
using System;
using Config;

namespace Config
{
    [Serializable]
    public class FuncCfg
    {
		public int id;
		public string icon;
		public string name;
		public UiLocation ui;
		public int typeIndex;
		public int openIndex;
		public int parentId;
		public int openHint;
		public int needPointHint;
		public int pointLimit;
		public int needExtendShow;
		public int willHideInSpecial;
		public int defaultOrder;
		public int isActivityOpen;
		public int isClickDisapper;
    }
}
