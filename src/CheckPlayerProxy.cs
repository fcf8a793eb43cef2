/*
 * Bridges server messages and check-player notifications. On register it listens for replies to
 * message ids 15511 and 13004. It turns a successful goods reply into InvGameItem objects and
 * forwards the info reply unchanged, and the two Req methods send requests under the same ids. The
 * listeners are removed again when the proxy is removed.
 */
using PrireLin.Managers;
using PureMVC.Patterns;
using NetProtocol;
using System.Collections.Generic;
using UnityEngine;

public class CheckPlayerProxy : Proxy 
{
	public new static string NAME  = "CheckPlayerProxy";

	public CheckPlayerProxy ():base( NAME )
	{
	}
	
    public override void OnRegister ()
    {
		ProtocolManager.instance.AddProtocolListener( 15511, _OnGetOtherPlayerGoodsResp );//请求玩家其他装备
		ProtocolManager.instance.AddProtocolListener( 13004, _OnGetOtherPlayerAllInfoResp );//请求玩家其他信息
    }

    public override void OnRemove ()
    {
		
		ProtocolManager.instance.RemoveProtocolListener( 15511, _OnGetOtherPlayerGoodsResp );
		ProtocolManager.instance.RemoveProtocolListener( 13004, _OnGetOtherPlayerAllInfoResp );
    }
	
	private void _OnGetOtherPlayerGoodsResp( params object[] args )
	{
		// args[0] must be 0 for args[1] to be read as the reply. Any other value drops the reply,
		// so the mediator keeps waiting and the panel is not drawn for that target.
		if( (int)args[0] == 0 )
		{
			GoodsOtherPlayerGoodsResp nResp = args[1] as GoodsOtherPlayerGoodsResp ;
			List<InvGameItem> items = new List<InvGameItem>();
			foreach( var info in nResp.goods_list )
			{
				InvGameItem Item = new InvGameItem(info);
				items.Add(Item);
			}
			SendNotification(CheckPlayerNotes.CHECKPLAYER_GET_EQUIP_LIST, items);
		}
	}
	
	private void _OnGetOtherPlayerAllInfoResp( params object[] args )
	{
		if( (int)args[0] == 0 )
		{
			PlayerGetOtherPlayerInfoResp nResp = args[1] as PlayerGetOtherPlayerInfoResp ;
			SendNotification(CheckPlayerNotes.CHECKPLAYER_GET_OTHER_ALL_INFO, nResp);
		}
	}
	
	public void ReqOtherPlayerEquipList( object body )
	{
		ProtocolManager.instance.SendMessage( 15511, body );
	}
	
	public void ReqOtherPlayerAllInfo( object body )
	{
		ProtocolManager.instance.SendMessage( 13004, body );
	}
}
