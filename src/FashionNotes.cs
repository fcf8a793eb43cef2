/// <summary>
/// Names for the fashion request types that FashionCommand switches on, and for the view
/// notifications FashionMediator subscribes to.
/// </summary>
public class FashionNotes 
{
	//request
	public const string FASHION_INFO_REQ = "FASHION_INFO_REQ";
	public const string FASHION_ACTIVE_REQ = "FASHION_ACTIVE_REQ";
	public const string DRESS_FASHION_REQ = "DRESS_FASHION_REQ";
    public const string FASHION_HIDDEN_REQ = "FASHION_HIDDEN_REQ";
    //view
	public const string FASHION_CHOOSE_TYPE = "FASHION_CHOOSE_TYPE";
	public const string FASHION_CHOOSE_ITEM = "FASHION_CHOOSE_ITEM";
}
