/*
 * Proxy registered as ReConnectProxy whose register and remove hooks do nothing.
 */
using PureMVC.Patterns;
using NetProtocol;
using PrireLin.Managers;

public class ReConnectProxy : Proxy
{
	public static string NAME = "ReConnectProxy";

    public ReConnectProxy() : base(NAME)
    { }

	public override void OnRegister()
    {
	}

    public override void OnRemove()
    {
	}
}
