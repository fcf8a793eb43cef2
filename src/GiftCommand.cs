/*
 * For GET_GIFT_REQ, unboxes the body as a gift id and has GiftProxy send the request. Other types
 * are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin.Managers;
using UnityEngine;
using System;
using Config;

public class GiftCommand : SimpleCommand {

	public static string NAME = "GiftCommand";

	public override void Execute (INotification notification) {
		var giftProxy = Facade.RetrieveProxy (GiftProxy.NAME) as GiftProxy;
		
		switch (notification.Type) {
		case GiftNotes.GET_GIFT_REQ:
			giftProxy.GetGiftReq((int)notification.Body);
			break;
		}
	}
}
