/*
 * Sends mount equipment requests through ProtocolManager: a take-off with the caller's body as
 * message 26008, and body-less messages 26012 and 26009.
 */
using PrireLin.Managers;
using PureMVC.Patterns;

public class NewMountEquipProxy : Proxy
{
	public static string NAME = "NewMountEquipProxy";

	public NewMountEquipProxy() : base(NAME)
	{
	}

	public override void OnRegister()
	{
	}

	public override void OnRemove()
	{
	}

	public void PutEquipOff(object body)
	{
		ProtocolManager.instance.SendMessage(26008, body);
	}

	public void EquipPowerReq()
	{
		ProtocolManager.instance.SendMessage(26012, null);
	}

	public void MountSoulReq()
	{
		ProtocolManager.instance.SendMessage(26009, null);
	}
}
