/*
 * Registers under a fixed name with no notification interests. HandleNotification's switch has no
 * cases, so it takes no action, and the constructor does not store its data argument.
 */
using UnityEngine;

using PureMVC.Interfaces;
using PureMVC.Patterns;

public class DailyActivityMediator : Mediator
{
   
	public new static string NAME = "DailyActivityMediator";
    DailyActivityView _UI = null;
    public DailyActivityMediator(object data) : base(NAME)
	{

    }


	/** 声明关注的消息 */
	public override System.Collections.Generic.IList<string> ListNotificationInterests()
	{
		System.Collections.Generic.IList<string> retList = new System.Collections.Generic.List<string> ();
		
		return retList;
	}
	
	/** 处理关注消息 */
	public override void HandleNotification (INotification notification)
	{
        string _notiName = notification.Name;
		switch (_notiName)
		{
          }
    }
}
