/*
 * Flies a picked-up item's icon from its world position toward the main menu button. The
 * constructor passes time to the DelayTickOBJ base. DelayUpdate unregisters, spawns the pooled fly
 * item under the button's parent with the item's icon, and tweens it from that start to the
 * button.
 */
using UnityEngine;
using PrireLin.Managers;
using PrireLin;
using Config;
using PrireLin.Loader;
using PrireLin.Interfaces;

public class PickFlyBagAction : DelayTickOBJ
{
    private GameObject FlyItem;
    private long pickItemID;
    private Vector3 pickItemTransform;
    public PickFlyBagAction(long itemid,Vector3 trans,float time):base(time)
    {
        pickItemID = itemid;
        pickItemTransform = trans;
    }

    public override void DelayUpdate()
    {
        ZALMERIOBaseEngine.RemoveTickObject(this);
        Goodscfg mapCfg = ItemManager.instance.GetGoodsCfg(pickItemID);
        this.FlyItem = Pool.Get(ResConfig.FLY_ITEM, UIManager.instance.MainMenuUI.btnMainMenu.transform.parent);
        AniResManager.instance.SetItemIcon(this.FlyItem.GetComponent<UISprite>(), mapCfg.icon);
        FlyItem.transform.localScale = new Vector3(1, 1, 0);
        // The world point goes to the screen through the main camera, then back through the 2D UI
        // camera with z zeroed, so the icon starts over the item.
        Vector3 mPos = Camera.main.WorldToScreenPoint(pickItemTransform);
        mPos.z = 0;
        FlyItem.transform.position = Scene.Instance.uiCamera2D.ScreenToWorldPoint(mPos);
        this.FlyItem.GetComponent<TweenPosition>().from = this.FlyItem.transform.localPosition;
        this.FlyItem.GetComponent<TweenPosition>().to = UIManager.instance.MainMenuUI.btnMainMenu.transform.localPosition;
    }
}
