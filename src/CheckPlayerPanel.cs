/*
 * Holds the widgets of the check-player panel, which CheckPlayerMediator fills directly. The panel
 * itself only wires its close button.
 */
using UnityEngine;
using NetProtocol;
using Config;

//查看人物界面
public class CheckPlayerPanel : Panel 
{
	public GameObject GuildInfo;
	public UILabel txtGuildName;
	public UILabel txtGuildPos;
	public GameObject VipInfo;
	public GameObject spVip;
	public UILabel txtVipLV;
	public UILabel txtNickName;
	public RollNumController rollPlayerPow;
	public UILabel txtPower;
	
	public InvEquipment equipment;

	public RoleEquipView roleEquipView;
	//人物属性
	public RolePropertyView roleProperty;
	public CheckPlayerInfo checkinfo;	
	
	public UIButton btnClose;

	protected override void _Init ()
	{
		Pool.GetComponent<UIEventListener>( btnClose ).onClick  = OnClickbtnClose;
	}
	
	private void OnClickbtnClose(GameObject go)
	{
		// Closing waits 0.1 seconds through Invoke, which calls _close by its name, so renaming
		// that method would stop the panel from closing.
		Invoke("_close", 0.1f);
	}
	
	private void _close()
	{
		ManagerTemplate<UIManager>.instance.CloseUIPanel( "UI/Prefab/CheckPlayer/CheckPlayerPanel" ) ;
	}
}
