/*
 * One result row of a sweep: setInfo titles it by fight number and spreads the award list over
 * fixed pools of currency and item slots, keeping a default message when no item was received.
 */
using UnityEngine;
using NetProtocol;
using System.Collections.Generic;
using System;
using Config;
using PrireLin.Managers;

public class ShaoTangBT : MonoBehaviour
{
    public UILabel nTitle = null;
    public UILabel nDec = null;
    public List<ClonePrefab> nMoneyList = new List<ClonePrefab>();
    public List<ClonePrefab> nItemList = new List<ClonePrefab>();
    /// <summary>
    /// Chinese numerals one to twenty-three, indexed by index - 1 for the title.
    /// </summary>
    private string[] mStrNum = new string[] 
    {"一","二","三","四","五","六","七","八","九","十","十一","十二","十三","十四","十五","十六",
        "十七","十八","十九","二十","二十一","二十二","二十三"};
    private void Clear()
    {
        for (int i = 0; i < nMoneyList.Count; i++)
        {
            nMoneyList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < nItemList.Count; i++)
        {
            nItemList[i].gameObject.SetActive(false);
        }
        nDec.text = "[868686]本次扫荡未获得任何物品";
    }
    public void setInfo(MainLineAward info, int index)
    {
        // Fights 1 to 20 use the numeral table; 21 and above show 第N战.
        if (index < 21)
            nTitle.text = "第" + mStrNum[index - 1] + "战";
        else
            nTitle.text = "第N战";
        int mNum = 0;
        int iNum = 0;
        // Hides every slot and restores the no-item message before the awards are placed.
        Clear();
        for (int i = 0; i < info.awards.Length; i++)
        {
            var goods = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(info.awards[i].type);
            // Awards without a goods config are skipped.
            if (goods == null) continue;
            // Type IDs whose ten-thousands part is 29 count as currency; for example, 290005 /
            // 10000 = 29.
            if (info.awards[i].type / 10000 == 29)
            {
                // Awards beyond the slot count are dropped.
                if (mNum < nMoneyList.Count)
                {
                    nMoneyList[mNum].gameObject.SetActive(true);
                    ((CurrencyOption)nMoneyList[mNum].instance).Init(
                        CurrencyParam.Create(info.awards[i].type, info.awards[i].num));
                    mNum++;
                }
            }
            else
            {
                // Any non-currency award clears the no-item message, even if every item slot is
                // already used.
                nDec.text = string.Empty;
                if (iNum < nItemList.Count)
                {
                    CommonItemSlot cis = nItemList[iNum].instance as CommonItemSlot;
                    nItemList[iNum].gameObject.SetActive(true);
                    cis.UpdateSlotWithNum(info.awards[i].type, Vector3.zero, info.awards[i].num, cis.txtItemName);
                    cis.txtItemNum.gameObject.SetActive(true);
                    iNum++;
                }
            }

        }

    }
}
