/*
 * Serializable record that combines three AwardItem fields, scene, map and chapter ints, Cond
 * lists for map, exp and boss, ChapterAwardTypeNum award lists, string lists for boss resources
 * and descriptions, a single map boss id and resource, and MapLuData entries.
 */
using System;
using Config;
using System.Collections.Generic;

namespace Config
{
    [Serializable]
    public class DungeonMainLineAward
    {
		public AwardItem firstAward;
		public AwardItem secondAward;
		public AwardItem thirdAward;
		public int sceneId;
		public int bossMap;
		public List<Cond> mapConds;
		public List<Cond> expConds;
		public List<Cond> bossConds;
		public List<ChapterAwardTypeNum> award;
		public List<ChapterAwardTypeNum> bossAward;
		public List<string> bossRes;
		public List<string> desc;
		public List<string> descEnd;
		public int mapBossid;
		public string mapBossres;
		public List<MapLuData> mapLu;
		public string mapSprName;
		public int chapter;
    }
}
