/*
 * An empty PureMVC proxy registered under "FestivalProxy"; it holds no data and adds no listeners.
 */
using PureMVC.Patterns;

public class FestivalProxy : Proxy
{

    public new static string NAME = "FestivalProxy";

    // 构造  	
    public FestivalProxy() : base(NAME)
    {
    }

    // 注册  	
    public override void OnRegister()
    {
    }
}
