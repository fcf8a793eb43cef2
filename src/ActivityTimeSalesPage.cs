/*
 * Info page for the timed-sales activity: its button opens the recharge panel, and
 * UpdateTimeSalesPage builds the charge reward units under the grid on its first call only; later
 * calls do nothing.
 */
using UnityEngine;
using Config;
using NetProtocol;
using System.Collections.Generic;

public class ActivityTimeSalesPage : ActivityInfoPage
{
    public UIButton btnJumpRecharge;                            // 跳转充值按钮
    
	public GameObject ChargeRewardUnitTemplate;
    public UIGrid ChargeRewardUnitGrid;                         // 奖励Grid
    private bool isChargeRewardListBuilt;                       // 是否已经生成内嵌奖励对象
    private List<ActivityChargeRewardUnit> chargeRewardUnitList = new List<ActivityChargeRewardUnit>();

    protected override void InitInfoPage()
    {
        Pool.GetComponent<UIEventListener>(btnJumpRecharge).onClick = OnClickbtnJumpRecharge;
    }

    private void OnClickbtnJumpRecharge(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Recharge/RechargePanel", true, string.Empty, 0, null, 100);
    }

    public void UpdateTimeSalesPage()
    {
        if (!isChargeRewardListBuilt)
        {
            BuildChargeRewardList();
            isChargeRewardListBuilt = true;
        }
    }

    private void BuildChargeRewardList()
    {
        if (ChargeRewardUnitTemplate != null)
        {
			// Ten units are made whatever the data, then the grid is laid out once.
			for(int i = 0; i < 10; i++)
            {
                GameObject obj = NGUITools.AddChild(ChargeRewardUnitGrid.gameObject, ChargeRewardUnitTemplate, true);
                ActivityChargeRewardUnit unit = obj.GetComponent<ActivityChargeRewardUnit>();
                chargeRewardUnitList.Add(unit);
            }

            ChargeRewardUnitGrid.Reposition();
        }
    }
}
