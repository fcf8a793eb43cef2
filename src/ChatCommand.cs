/*
 * Sends chat requests through ChatProxy, choosing the proxy call from the notification type and
 * passing the body cast to the type that call expects. Types that match no case are ignored.
 */
using PrireLin.Helpers;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class ChatCommand : SimpleCommand
{
	new public static string NAME = "ChatCommand";
	
	
	public override void Execute(INotification notification)
	{
		var proxy = Facade.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
		
		switch (notification.Type)
		{
			case "SEND_MSG_REQ":
				proxy.SendMsg(notification.Body as SendChatMSG);
				break;
			case "SEND_SOUND_SPEECH":
				proxy.SendFakeSoundSpeech(notification.Body as ChatResp);
				break;
            case "SENT_GM":
                proxy.SentGM(notification.Body as string);
                break;
            case "GET_SOUND_DATA":
                // The body must be a boxed int here; the other cases use 'as', which yields null
                // on a type mismatch.
                proxy.GetSoundData((int)notification.Body);
                break;
		}
	}
}
