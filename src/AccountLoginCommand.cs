/*
 * PureMVC command whose Execute retrieves the account login proxy from the facade and uses it no
 * further.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

using Spine;

public class AccountLoginCommand : SimpleCommand
{
	public static string NAME = "AccountLoginCommand";

	public override void Execute(INotification notification)
	{
		var proxy = Facade.RetrieveProxy (AccountLoginProxy.NAME);
	}

}
