/// <summary>
/// The buy dialog that ShopItemDialog.Show opens and fills with its parameters.
/// </summary>
public interface IShopItemDialog
{
    void Init(ShopItemDialogParams shopItemDialogParams);
}
