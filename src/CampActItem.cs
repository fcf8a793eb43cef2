/*
 * Fills one reward row: it sets the row's description and shows an item slot for each reward good
 * whose config matches the local player's career and sex. A value of 0 in either field matches
 * everyone. Slots are created on demand and kept in nRewardsGood, so a later SetInfo call reuses
 * them in order.
 */
using System.Collections.Generic;
using UnityEngine;
using NetProtocol;
using Config;

public class CampActItem : MonoBehaviour {
	public GameObject icopos;
	public UILabel nDesRewardtxt;
	
	private List<CommonItemSlot> nRewardsGood = new List<CommonItemSlot>();
	public void SetInfo(TimeActivityRewardData cfg)
	{
		nDesRewardtxt.text = cfg.desc;
		// nTemp counts shown slots, not rewards, so skipped goods leave no gaps. For example,
		// rewards A (match), B (wrong career) and C (match) fill slots 0 and 1.
		int nTemp = 0;
		for(int i =0 ; i< cfg.rewardGoods.Count;i++)
		{
			Goodscfg nTempCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfg.rewardGoods[i].goodsId);
			if(nTempCfg != null)
			{
				if(nTempCfg.career == PlayerManager.me.career || nTempCfg.career==0)
				{
					if(nTempCfg.sex == PlayerManager.me.sex || nTempCfg.sex == 0)
					{
						CommonItemSlot nTempSlot = null;
			            if( nRewardsGood.Count <= nTemp )
			            {
							Vector3 nNewPos = icopos.transform.localPosition;
							// New slots step 120 units along x from icopos, so slot 2 sits at
							// icopos.x + 240.
							nNewPos.x = nNewPos.x + nTemp*120;
			                nTempSlot = ManagerTemplate<UIManager>.instance.createItemSlot(icopos,UIManager.ObjectType.OT_ITEM);
			                nTempSlot.gameObject.transform.localPosition = nNewPos;
			                nRewardsGood.Add(nTempSlot);
			            }
			            else
			            {
			                nTempSlot = nRewardsGood[nTemp] ;
			            }
						nRewardsGood[nTemp].UpdateSlotWithNum(cfg.rewardGoods[i].goodsId,Vector3.zero,cfg.rewardGoods[i].number,nRewardsGood[nTemp].txtItemName,true);
						nRewardsGood[nTemp].border.gameObject.SetActive(true);
						nRewardsGood[nTemp].gameObject.SetActive(true);
						nTemp++;
					}
				}
			}
		}
	}
}
