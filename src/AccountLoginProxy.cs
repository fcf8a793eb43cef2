/*
 * Empty PureMVC proxy registered under NAME by AccountLoginModule, with no data and no register or
 * remove work.
 */
using NetProtocol;
using PureMVC.Patterns;

public class AccountLoginProxy : Proxy
{

    public AccountLoginProxy()
        : base(NAME)
    {
    }

    /// <summary>
    /// proxy名字
    /// </summary>
    public new static string NAME = "AccountLoginProxy";

    public override void OnRegister()
    {
    }

    public override void OnRemove()
    {
    }
}
