/*
 * Sends the two rare-wear requests to the server. One is a bodiless info request whose reply
 * arrives in RareWearMediator's listener. The other is an upgrade request for the item currently
 * chosen in CrossServiceBattleManager.
 */
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;


public class RareWearProxy : Proxy
{
    public static string NAME = "RareWearProxy";
    private const int GOD_ARMOR_INFO_MSG_ID = 15562;
    private const int GOD_ARMOR_UP_LEVEL_MSG_ID = 15563;

    public RareWearProxy()
        : base(NAME)
    {
        ///构造
    }




    //初始化完成.这里你可以对上层提供接口来访问数据
    public override void OnRegister()
    {
    }

    //移除完成后，这里你可以做善后的事件
    public override void OnRemove()
    {

    }


    public void RareWearInfoReQ()
    {
        ProtocolManager.instance.SendMessage(GOD_ARMOR_INFO_MSG_ID, null);
    }

    public void PracticeRareWear()
    {
        GodArmorUpLevelReq _req = new GodArmorUpLevelReq();
        // The request upgrades whatever item ChoiceRareWear holds at send time.
        _req.id = ManagerTemplate<CrossServiceBattleManager>.instance.ChoiceRareWear.id;
        ProtocolManager.instance.SendMessage(GOD_ARMOR_UP_LEVEL_MSG_ID, _req);
    }

}
