/*
 * Serializable ExpTemplateTbl row with id, para and loc ints, mon, resource and desc strings, hp
 * and power, a ValueTypeNum values list, a ChapterLayer and PracticeTypeNumIsbindRate items.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class ExpTemplate
    {
		public int id;
		public int para;
		public int loc;
		public string mon;
		public string resource;
		public List<ValueTypeNum> values;
		public string desc;
		public int hp;
		public int power;
		public ChapterLayer mainLineChapter;
		public List<PracticeTypeNumIsbindRate> items;
    }
}
