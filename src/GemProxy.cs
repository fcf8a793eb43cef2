/*
 * A proxy registered as GemProxy whose request methods pass the given body to
 * ProtocolManager.SendMessage, each under its own fixed message code.
 */
using PureMVC.Patterns;
using PrireLin.Managers;


public class GemProxy : Proxy
{
    public GemProxy()
        : base(NAME)
    {}

    public static new string NAME = "GemProxy";



    public override void OnRegister()
    {

    }
    public override void OnRemove()
    {

    }

    public void ReqtoEatGem(object body)
    {
        ProtocolManager.instance.SendMessage(15559, body);
    }
    public void ReqtoLockGem(object body)
    {
        ProtocolManager.instance.SendMessage(15560, body);
    }

}
