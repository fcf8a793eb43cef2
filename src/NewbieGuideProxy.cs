using PureMVC.Interfaces;
using PureMVC.Patterns;

using PrireLin.Managers;
using PrireLin;

/// <summary>
/// Holds no data and registers no listeners.
/// </summary>
public class NewbieGuideProxy : Proxy
{
	public static string NAME = "NewbieGuideProxy";

	public NewbieGuideProxy() : base(NAME)
	{

	}

	public override void OnRegister()
	{
	}
}
