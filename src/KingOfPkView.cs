/*
 * Entry panel for the PK event. Start wires the enter, shop and rule buttons. setInfo picks
 * between the live enter button and a greyed copy from the stage in
 * DungeonManager.pkSceneStageResp, then fills the time label and the reward row. Entering requires
 * level 40 and sends a PkMapEnterReq through the PureMVC facade to DungeonsCommand with the
 * ENTER_PK type. InitReward reads reward entries from the scene-open template with id 13, filters
 * them by career and reuses the CommonItemSlot instances kept in mCommonItemSlot between calls.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Config;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using NetProtocol;


public class KingOfPkView : UIViewBase
{
    //临时奖励容器
    public GameObject tempItemPos;
    public GameObject nTipPos; //奖励的tip
    public UIButton btnEnter;//进入按钮
    public UIButton btnMall;//商城
	public UIButton btnEnterGrey;//灰一半按钮
	public UILabel labelEnterGrey;//灰一半按钮文字
    public UILabel activityTime;//活动时间
    public UIButton ruleBtn;//活动介绍
    public Transform ruleTipPos;
    List<CommonItemSlot> mCommonItemSlot = new List<CommonItemSlot>();
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnEnter).onClick = OnClickEnter;
        Pool.GetComponent<UIEventListener>(btnMall).onClick = OnClickMall;
        Pool.GetComponent<UIEventListener>(ruleBtn).onClick = OnShowRule;
    }
	
    public void OnClickEnter(GameObject obj)
    {
        // Below level 40 only a tip is shown and no request is sent; level 40 and above proceeds.
        if (PlayerManager.me.lv < 40)
        {
            TipsManager.ShowTip("玩家等级未达要求");
            return;
        }
        //进入活动
        PkMapEnterReq cReq = new PkMapEnterReq();
        Facade.Instance.SendNotification(DungeonsCommand.NAME, cReq, "ENTER_PK");
    }
    /// <summary>
    /// 跳转商城
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickMall(GameObject obj)
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Npc/ShopComPanel", true, "12", 0, null, 100);
    }
    private void OnShowRule(GameObject gameobj)
    {
        Component obj = TextTip.show("[44c632]                                   PK之王玩法介绍:[-]" +
                                          "\n\n  1.定点开启，可通过弹出面板或日常活动面板进入场景" +
                                          "\n  2.活动前3分钟为等待进入时间，随后开始PK之王争夺活动" +
                                          "\n  3.PK之王争夺开始后, 15分钟内最后存活的最后一名玩家可获PK之王" +
                                          "\n  [44c632]4.PK之王可获临时称号,提高人物伤害,在下次活动开启前有效[-]" +
                                          "\n  5.活动期间每名玩家会获得临时荣誉积分，击杀其他玩家即可抢夺20%积分" +
                                          "\n  6.被击杀的玩家踢出活动场景，获得剩余的80%荣誉积分" +
                                          "\n  7.最终生存的玩家即PK之王也可获得自己的临时荣誉积分；" +
                                          "\n     若15分钟活动时间结束仍未决出PK之王，则剩余玩家失去积分" +                                                                             
                                          "\n  [44c632]8.荣誉积分可在专属商店兑换大量珍贵物品[-]" +
                                          "\n\n", ruleTipPos, ruleTipPos.position, false);
        // The rule tip is placed under ruleTipPos and then reset to that anchor's local origin.
        obj.gameObject.transform.localPosition = Vector3.zero;
    }
    /// <summary>
    /// Always returns true and does not change the view.
    /// </summary>
    public bool UpdateData(params object[] args)
    {
        return true;
    }

    /// <summary>
    /// 进入按钮的不同状态
    /// </summary>
	public void setInfo(string actTime)
	{

		//0非入场,
		switch (DungeonManager.instance.pkSceneStageResp.stage)
		{
			// Only stage 1 shows the live enter button. Stages 0, 2 and 3 show the grey button
			// with a stage-specific label, and any other value leaves both buttons as they were.
			case 0:
				btnEnter.gameObject.SetActive(false);
				labelEnterGrey.text = "立即前往";
				btnEnterGrey.gameObject.SetActive(true);
				break;
			case 1:
				btnEnter.gameObject.SetActive(true);
				btnEnterGrey.gameObject.SetActive(false);
				break;
			case 2:
				btnEnter.gameObject.SetActive(false);
				labelEnterGrey.text = "立即前往";
				btnEnterGrey.gameObject.SetActive(true);
				break;
			case 3:
				btnEnter.gameObject.SetActive(false);
				labelEnterGrey.text = "已参与";
				btnEnterGrey.gameObject.SetActive(true);
				break;

		}

		activityTime.text = actTime + "\n前三分钟为入场时间";
		InitReward();
  }

    /// <summary>
    /// 活动奖励
    /// </summary>
    private void InitReward()
    {
        // Template id 13 supplies the reward list through its frontData entries.
        ActiveSceneTemplate sceneOpenTimeTemp = DungeonManager.instance.GetSceneOpenTimeTemplate(13);
        int m = 0;
        for (int i = 0; i < sceneOpenTimeTemp.frontData.Count; i++)
        {
            FunExString stringTemp = sceneOpenTimeTemp.frontData[i];
     
            // valueStr must parse as a long goods id, since long.Parse throws on anything else;
            // ids with no goods config are skipped.
            Goodscfg goodsTmp = ItemManager.instance.GetGoodsCfg(long.Parse(stringTemp.valueStr));
            //配置中有奖励信息
            if (goodsTmp == null)
            {
                continue;
            }
            //判断是否符合职业
            if (goodsTmp.career == PlayerManager.me.career ||
               goodsTmp.career == 0 || stringTemp.keyStr == "0" )
            {
                // An entry passes if its career matches the player's, is 0, or its keyStr is "0";
                // once 6 entries have passed, the rest are skipped.
                if (m >= 6) { continue; }            
            }
            else
            {
                continue;
            }
            // A slot is created only when the list holds no slot at index m; later calls reuse the
            // existing slots by index.
            if (mCommonItemSlot.Count <= m)
            {
                Vector3 pos = tempItemPos.transform.localPosition;
                {
                    // Each new slot is shifted 100 units right per index from tempItemPos's local
                    // position; for example, the third slot (m = 2) sits at +200.
                    pos.x += m * 100;
                    if (m > 5)
                    {
                        pos.x -= 300;
                        pos.y -= 100;
                    }
                    CommonItemSlot commonItemSlot = ManagerTemplate<UIManager>.instance.createItemSlot(tempItemPos, UIManager.ObjectType.OT_ITEM);
                    commonItemSlot.gameObject.transform.localPosition = pos;
                    mCommonItemSlot.Add(commonItemSlot);
                }
            }

            // Fills slot m with the goods id, placing its tip at a fixed offset of (80, 150, 0).
            mCommonItemSlot[m].UpdateSlotWithNum(long.Parse(stringTemp.valueStr), new Vector3(80, 150, 0), -1, null);
            m++;
        }





    }
}
