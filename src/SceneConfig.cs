using UnityEngine;

public class SceneConfig
{
	public enum SceneName
    {
    	AccountLogin=0,
        /// <summary>
        /// Login is fixed at 1 and later scenes count up from it, so inserting a scene shifts every
        /// value after it.
        /// </summary>
        Login=1,// 登陆场景
        Town,		// 主城场景
        Map,		// 游戏关卡场景
        BackPack,   // 背包场景
        Skill,		// 技能场景
        MapNavigate,// 导航场景
        Party,       //组队
    }
}
