using PrireLin.Managers;

/// <summary>
/// A price shown with its currency: the currency's icon and the amount's text.
/// </summary>
public class MoneyTool : UIViewBase
{
    public UISprite spIcon;
    public UILabel txtValue;

    public void SetData(string currencyType, string text)
    {
        if (spIcon != null)
        {
            spIcon.spriteName = ManagerTemplate<ItemManager>.instance.CalMoneySpName(currencyType);
        }
        if (txtValue != null)
        {
            txtValue.text = text;
        }
    }
}
