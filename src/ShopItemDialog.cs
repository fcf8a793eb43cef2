using UnityEngine;
using PrireLin.Managers;

/// <summary>
/// Opens the buy dialog (ShowItemBuy) over the current panels and fills it with its parameters.
/// </summary>
public static class ShopItemDialog
{
    public const string PANEL = "UI/Prefab/Common/ShowItemBuy";

    public static void Show(ShopItemDialogParams dialogParams)
    {
        GameObject panel = ManagerTemplate<UIManager>.instance.ShowUIPanel(PANEL, false, string.Empty, 0, null, 100);
        if (panel != null)
        {
            Init(panel.GetComponent<ShowItemBuy>(), dialogParams);
        }
    }

    public static void Init(IShopItemDialog dialog, ShopItemDialogParams dialogParams)
    {
        if (dialog != null)
        {
            dialog.Init(dialogParams);
        }
    }
}
