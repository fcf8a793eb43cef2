/*
 * Works within PureMVC: it reacts to a target request and to the two replies that CheckPlayerProxy
 * republishes, and it sends both server requests through CheckPlayerCommand. The replies may
 * arrive in either order, so tempInfoArrived and tempEquipList hold whichever arrives first and
 * the panel fills once both are present. Drawing opens the panel through UIManager, then fills the
 * guild, VIP, name, power, equipment, property comparison, model and suit sections.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;

/// <summary>
/// Views another player's profile: asks the server for the full info and the equipment, then fills
/// the panel once both have arrived.
/// </summary>
public class CheckPlayerMediator : Mediator
{
	/// <summary>
	/// Registry key; CheckPlayerModule removes the mediator by this name.
	/// </summary>
	public new static string NAME = "CheckPlayerMediator";
	private CheckPlayerScene _scene ;
	/// <summary>
	/// Looked up by prefab path on each access rather than cached. The same path is passed to
	/// ShowUIPanel before any use.
	/// </summary>
	private CheckPlayerPanel _UI
	{
		get
		{
			return ManagerTemplate<UIManager>.instance.getPanel( "UI/Prefab/CheckPlayer/CheckPlayerPanel" ) as CheckPlayerPanel ;
		}
	}
	private string tempTargetName = string.Empty;
	/// <summary>
	/// Starts as an empty response object rather than null.
	/// </summary>
	private PlayerGetOtherPlayerInfoResp tempTargetAllData = new PlayerGetOtherPlayerInfoResp();
	private bool tempInfoArrived = false;
	/// <summary>
	/// Holds an equipment reply that arrived before the info reply; null means none is waiting.
	/// </summary>
	private List<InvGameItem> tempEquipList = null;
	public CheckPlayerMediator( System.Object data )
        : base( NAME )
    {
		
	}
	
	public override IList<string> ListNotificationInterests()
    {
        //maintain a list of notifications that we want to be notified of.
        
        List<string> alp = new List<string>();
		alp.Add( CheckPlayerNotes.CHECKPLAYER_REQ_TARGET_DATA );
		alp.Add( CheckPlayerNotes.CHECKPLAYER_GET_EQUIP_LIST );
		alp.Add( CheckPlayerNotes.CHECKPLAYER_GET_OTHER_ALL_INFO );
        return alp ;
    }
	
	public override void HandleNotification( INotification notification )
	{
		switch( notification.Name )
		{
			case CheckPlayerNotes.CHECKPLAYER_REQ_TARGET_DATA:
				// Bodies are cast directly, so each note must carry the type its handler expects.
				// A different type throws InvalidCastException.
				OnReqTargetData( (long)notification.Body );
				break;
			case CheckPlayerNotes.CHECKPLAYER_GET_EQUIP_LIST:
				OnGetEquipList( (List<InvGameItem>)notification.Body );
				break;
			case CheckPlayerNotes.CHECKPLAYER_GET_OTHER_ALL_INFO:
				OnGetOtherAllInfo((PlayerGetOtherPlayerInfoResp)notification.Body);
				break;
		}
	}

	/// <summary>
	/// Stores the info; draws now if the equipment reply is already waiting, else the equipment reply draws.
	/// </summary>
	private void OnGetOtherAllInfo(PlayerGetOtherPlayerInfoResp allinfo)
	{
		tempTargetAllData = allinfo;
		tempInfoArrived = true;
		if( tempEquipList != null ) {
			// The list is taken and the field cleared before the call, so OnGetEquipList sees
			// tempInfoArrived as true and draws instead of parking the list again.
			List<InvGameItem> waiting = tempEquipList;
			tempEquipList = null;
			OnGetEquipList( waiting );
		}
	}	
	
	//请求查看的字段信息
	private void OnReqTargetData(long id)
	{
		// Two requests go out together; the panel draws once both the equipment reply and the
		// full info for this player have arrived.
		tempInfoArrived = false;
		// Resetting first makes the next draw wait for a new info reply instead of reusing the
		// previous target's state.
		tempEquipList = null;
		PlayerGetOtherPlayerInfoReq nReq = new PlayerGetOtherPlayerInfoReq();
		nReq.id = id;
		SendNotification( CheckPlayerCommand.NAME, nReq ,CheckPlayerNotes.CHECKPLAYER_REQ_OTHER_ALL_INFO);
		GoodsOtherPlayerGoodsReq cReq = new GoodsOtherPlayerGoodsReq();
		cReq.id = id;
		SendNotification( CheckPlayerCommand.NAME, cReq ,CheckPlayerNotes.CHECKPLAYER_REQ_EQUIP_LIST);
	}
	
	private void OnGetEquipList( List<InvGameItem> list )
	{
		// Equipment that arrives before the info is parked here, and no panel is shown yet.
		if( !tempInfoArrived ) {
			tempEquipList = list;
			return;
		}
		ManagerTemplate<UIManager>.instance.ShowUIPanel( "UI/Prefab/CheckPlayer/CheckPlayerPanel" );
		if( _UI != null )
		{
#region 提示面板
			// A guild_id of 0 hides the guild block. Otherwise the position text is the OT entry
			// keyed by "guild_member_position" plus guild_pos; for example, a pos of 2 looks up
			// "guild_member_position2".
			if( tempTargetAllData.player_info.guild_id != 0 ) {
				_UI.GuildInfo.SetActive( true );
				_UI.txtGuildName.text = tempTargetAllData.player_info.guild_name;
				string str = "guild_member_position" + tempTargetAllData.player_info.guild_pos;
				_UI.txtGuildPos.text = PrireLin.Managers.OTManager.instance.GetOT(str);
			}
			else {
				_UI.GuildInfo.SetActive( false );
			}
			// A vip of 0 hides the VIP block. A vip of 98 shows spVip with empty level text, and
			// any other value shows text such as "V5".
			if( tempTargetAllData.player_info.vip != 0 ) {
				_UI.VipInfo.SetActive( true );
				if( tempTargetAllData.player_info.vip != 98 ) {
					_UI.spVip.SetActive( false );
					_UI.txtVipLV.text = "V" + tempTargetAllData.player_info.vip;
				}
				else {
					_UI.spVip.SetActive( true );
					_UI.txtVipLV.text = string.Empty;
				}
			}
			else {
				_UI.VipInfo.SetActive( false );
			}
#endregion	
			
			//名字
			_UI.txtNickName.text = tempTargetAllData.player_info.nick_name;
			//主战力
			_UI.rollPlayerPow.RollNumFromBegin(tempTargetAllData.player_info.power);
			_UI.txtPower.text = tempTargetAllData.player_info.power.ToString();
			//物品栏
			_UI.equipment.ClearEquip();
			foreach( var item in list )
			{
				_UI.equipment.Equip( item );
			}
			//提升信息
			_UI.roleProperty.UpdatePlayerProperty_compare( tempTargetAllData.player_info ,
				PlayerManager.me);
			//模型外观
			List<OutlookPopertyList> vOutLook = new List<OutlookPopertyList>( tempTargetAllData.player_info.outlook_property );
			_UI.roleEquipView.UpdateRoleView(vOutLook, tempTargetAllData.player_info.career, tempTargetAllData.player_info.sex);
			//套装信息
			_UI.checkinfo.UpdateSuitInfo(tempTargetAllData.player_info, list);
		}
	}
	
	public override void OnRegister()
	{
		
	}
   
	public override void OnRemove()
	{
		
	}
}
