/*
 * Renders one cost line and returns whether the player can pay it. Type 1 reads
 * replaceCurrencyCost, 2 replaceGoodsCost, 3 extendCurrencyCost and 4 extendGoodsCost. Each branch
 * picks the first option the player can afford, or index 0 if none can be afforded, then sets the
 * icon and colours the amount green or red. A null cfg, an empty list or any other type returns
 * false and leaves the display as it was.
 */
using UnityEngine;
using Config;

public class CraftPageRefreshCostItem : MonoBehaviour {

	public UILabel nValuetxt;
	public UISprite nCostCurrencySp;
	public UISprite nCostGoodsSp;

	public bool SetInfo(int type,CfgReplace cfg)
	{
		bool result = false;
		if(cfg != null)
		{
			//洗炼
			if(type == 1)
			{
				if(cfg.replaceCurrencyCost.Count > 0)
				{
					// Example: options (type A, 100) and (type B, 150) with 50 of A and 200 of B
					// owned select index 1. Owning 50 of A and 100 of B selects index 0, shown
					// red, and the line returns false.
					int selectindex = 0;
					for(int i=0;i<cfg.replaceCurrencyCost.Count;i++)
					{
						int haveinfo = ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(cfg.replaceCurrencyCost[i].type);
						if(haveinfo >= cfg.replaceCurrencyCost[i].value)
						{
							selectindex = i;
							break;
						}
					}

					nCostCurrencySp.spriteName = ManagerTemplate<ItemManager>.instance.CalMoneySpName(cfg.replaceCurrencyCost[selectindex].type);
					nCostCurrencySp.gameObject.SetActive(true);
					nCostGoodsSp.gameObject.SetActive(false);

					int owned = ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(cfg.replaceCurrencyCost[selectindex].type);

					string tmpcolor = "[ff0000]";
					if(owned >= cfg.replaceCurrencyCost[selectindex].value)
					{
						tmpcolor = "[00ff00]";
					}
					result = owned >= cfg.replaceCurrencyCost[selectindex].value ? true : false;
					// Currency lines show only the required amount, while goods lines show
					// owned/required.
					nValuetxt.text = tmpcolor + cfg.replaceCurrencyCost[selectindex].value;

				}
			}
			//洗炼
			else if(type == 2)
			{
				if(cfg.replaceGoodsCost.Count > 0)
				{
					int selectindex = 0;
					for(int i=0;i<cfg.replaceGoodsCost.Count;i++)
					{
						int haveinfo = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(cfg.replaceGoodsCost[i].goodsId);
						if(haveinfo >= cfg.replaceGoodsCost[i].value)
						{
							selectindex = i;
							break;
						}
					}

					Config.Goodscfg goodscfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfg.replaceGoodsCost[selectindex].goodsId);
					// With no goods config the icon sprites keep their previous state, but the
					// amount and the result are still set.
					if(goodscfg != null)
					{
						ManagerTemplate<AniResManager>.instance.SetItemIcon(nCostGoodsSp , goodscfg.icon);
						nCostGoodsSp.gameObject.SetActive(true);
						nCostCurrencySp.gameObject.SetActive(false);
					}

					int owned = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(cfg.replaceGoodsCost[selectindex].goodsId);

					string tmpcolor = "[ff0000]";
					if(owned >= cfg.replaceGoodsCost[selectindex].value)
					{
						tmpcolor = "[00ff00]";
					}

					result = owned >= cfg.replaceGoodsCost[selectindex].value ? true : false;
					nValuetxt.text = tmpcolor + owned + "/" + cfg.replaceGoodsCost[selectindex].value;
				}
			}
			//转移
			else if(type == 3)
			{
				if(cfg.extendCurrencyCost.Count > 0)
				{
					int selectindex = 0;
					for(int i=0;i<cfg.extendCurrencyCost.Count;i++)
					{
						int haveinfo = ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(cfg.extendCurrencyCost[i].type);
						if(haveinfo >= cfg.extendCurrencyCost[i].value)
						{
							selectindex = i;
							break;
						}
					}

					nCostCurrencySp.spriteName = ManagerTemplate<ItemManager>.instance.CalMoneySpName(cfg.extendCurrencyCost[selectindex].type);
					nCostCurrencySp.gameObject.SetActive(true);
					nCostGoodsSp.gameObject.SetActive(false);
					
					int owned = ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(cfg.extendCurrencyCost[selectindex].type);
					
					string tmpcolor = "[ff0000]";
					if(owned >= cfg.extendCurrencyCost[selectindex].value)
					{
						tmpcolor = "[00ff00]";
					}
					result = owned >= cfg.extendCurrencyCost[selectindex].value ? true : false;
					nValuetxt.text = tmpcolor + cfg.extendCurrencyCost[selectindex].value;
					
				}
			}
			//转移
			else if(type == 4)
			{
				if(cfg.extendGoodsCost.Count > 0)
				{
					int selectindex = 0;
					for(int i=0;i<cfg.extendGoodsCost.Count;i++)
					{
						int haveinfo = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(cfg.extendGoodsCost[i].goodsId);
						if(haveinfo >= cfg.extendGoodsCost[i].value)
						{
							selectindex = i;
							break;
						}
					}
					
					Config.Goodscfg goodscfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfg.extendGoodsCost[selectindex].goodsId);
					if(goodscfg != null)
					{
						ManagerTemplate<AniResManager>.instance.SetItemIcon(nCostGoodsSp , goodscfg.icon);
						nCostGoodsSp.gameObject.SetActive(true);
						nCostCurrencySp.gameObject.SetActive(false);
					}
					
					int owned = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(cfg.extendGoodsCost[selectindex].goodsId);
					
					string tmpcolor = "[ff0000]";
					if(owned >= cfg.extendGoodsCost[selectindex].value)
					{
						tmpcolor = "[00ff00]";
					}
					
					result = owned >= cfg.extendGoodsCost[selectindex].value ? true : false;
					nValuetxt.text = tmpcolor + owned + "/" + cfg.extendGoodsCost[selectindex].value;
				}
			}
		}
		return result;
	}
	
}
