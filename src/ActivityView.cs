/*
 * Activity panel holding the seven-day and timed-sales pages; a refresh posts the
 * ACTIVITY_REF_PANEL notification, and the close button closes the panel by its prefab path.
 */
using UnityEngine;
using PrireLin.Managers;
using PureMVC.Patterns;

public class ActivityView : Panel
{ 
	public UIButton btnClose;                                  // 关闭按钮             
    public ActivitySevenDaysPage sevenDaysPage;                // 七日活动面板         
    public ActivityTimeSalesPage timeSalesPage;                // 限时抢购面板

    protected override void _Init()
    {
		Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;
    }

	public override void _RefreshPanel()
	{
        Facade.Instance.SendNotification("ACTIVITY_REF_PANEL");
	}

	private void OnClickbtnClose(GameObject go)
	{
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Activity/ActivityPanel");
	}
}
