/*
 * Shows one selectable team dungeon card. SetInfo fills it from a TeamBossCfg: the background
 * texture, the name, the required level, the completion count against the allowed times, and up to
 * five reward slots filtered to the player's career. It also stores the config in mTeamBossCfg.
 * ClickMyBT passes the card itself to nClickEvent, so the listener can read that config.
 */
using UnityEngine;
using Config;
using System;
using System.Collections.Generic;
using PrireLin.Managers;

public class DungeonTeamMap : MonoBehaviour {
    public UITexture nBackTex;
	/// <summary>
	/// 地图名字
	/// </summary>
    public UILabel nMapName;
	
	/// <summary>
	/// 地图描述信息
	/// </summary>
    public UILabel nDecLab;
	
	/// <summary>
	/// 临时item的位置
	/// </summary>
    public GameObject nTempItemPos;
    List<CommonItemSlot> mSlot = new List<CommonItemSlot>();
    
	public Action<DungeonTeamMap> nClickEvent;
	
	/// <summary>
	/// team副本配置
	/// </summary>
	public Config.TeamBossCfg mTeamBossCfg;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void ClickMyBT()
    {
        if (nClickEvent != null)
        {
            nClickEvent(this);
        }
    }
	public void SetInfo(Config.TeamBossCfg tbc)
    {
        //mapName
        string mapName = "UI/Texture/Login/" + tbc.icon;

        Texture dungeonsTexture = Resources.Load(mapName) as Texture;
        nBackTex.mainTexture = dungeonsTexture;
        // Completion count for this map, shown against tbc.times. For example, it reads "2/3" when
        // twice done out of three.
        int ci = DungeonManager.instance.getTeamMapTime(tbc.id);
		mTeamBossCfg = tbc;
        nMapName.text = tbc.name;
        nDecLab.text = "[feffc2]需要等级: [-][00ff00]" + tbc.minLevel+"级[-]" +
            "\n[feffc2]完成次数: [-][00ff00]" + ci.ToString()+"/" + tbc.times;
        // The first slot is created only once and shrunk to 0.55. Its tips are scaled by 1.8,
        // which brings them back to about full size, since 0.55 × 1.8 ≈ 1.
        if (mSlot.Count == 0)
        {
            mSlot.Add(ManagerTemplate<UIManager>.instance.createItemSlot(nTempItemPos,
                UIManager.ObjectType.OT_ITEM));
            mSlot[0].gameObject.transform.localScale = new Vector3(0.55f,0.55f,1);
            mSlot[0].tipsPlace.transform.localScale = new Vector3(1.8f, 1.8f, 1);
        }
        // Fills mSlot by cloning the first slot at steps of 67 units, with counts of 5 by 1. The
        // clones are reused on later SetInfo calls.
        UIManager.instance.getCloneList<CommonItemSlot>(mSlot[0],
            mSlot[0].gameObject, new Vector3(67, 0, 0), 5, 1, mSlot);
        
        List<int> nlist = new List<int>();
        for (int i = 0; i < tbc.goodsShow.Count; i++)
        {
            Goodscfg gCfg = ItemManager.instance.GetGoodsCfg(tbc.goodsShow[i]);
            // Keeps goods matching the player's career plus career-0 goods, which apply to every
            // career.
            if (gCfg.career == PlayerManager.me.career || gCfg.career == 0 )
            {
                nlist.Add(tbc.goodsShow[i]);
            }
        }
        for (int i = 0; i < mSlot.Count; ++i)
        {
            // Each kept good fills one slot with quantity 1, and slots beyond the filtered list
            // are hidden.
            if (i < nlist.Count)
            {
                mSlot[i].gameObject.SetActive(true);
                mSlot[i].UpdateCommonItemSlot(nlist[i], 1);
            }
            else
            {
                mSlot[i].gameObject.SetActive(false);
            }
            
        }
    }
}
