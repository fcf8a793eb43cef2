/// <summary>
/// Tips proxy registered under NAME; its registration hook does nothing.
/// </summary>
public class TipsProxy : PureMVC.Patterns.Proxy
{
    public static new string NAME = "TipsProxy";

    public TipsProxy():base(NAME) 
    {
    }

	public override void OnRegister()
	{
		
	}
}
