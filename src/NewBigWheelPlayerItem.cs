/*
 * Fills one winner row: it looks up the goods config by id, builds colored NGUI-markup lines
 * naming the goods and count, sets the VIP and card icons, and shows the "my" variant only when
 * the row's player id equals the local player's.
 */
using UnityEngine;

using NetProtocol;
using PrireLin.Managers;
public class NewBigWheelPlayerItem : MonoBehaviour {

    public UIGrid nVipGrid;
    public UISprite[] nVipList;
    public UISprite nCard;

    public GameObject nMyItem;
    public GameObject nOtherItem;

    public UILabel nMyInfotxt;
    public UILabel nOtherNametxt;
    public UILabel nOtherGoodstxt;

    void Start()
    {

    }


    public void SetInfo(PlayerWheelInfo info)
    {
        Config.Goodscfg goodscfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(info.goods_id);
        string c_code = ManagerTemplate<ItemManager>.instance.GetColorCode(goodscfg);
        // Both text variants are filled on every call, and the player id check below decides which
        // one is visible.
        nMyInfotxt.text = "[b6ad8f]您获得了[-]  [" + c_code + "]" + goodscfg.name + "[-][00ff00]*" + info.num + "[-]";
        nOtherNametxt.text = info.player_name;
        nOtherGoodstxt.text = "[b6ad8f]获得了[-]  [" + c_code + "]" + goodscfg.name + "[-][00ff00]*" + info.num + "[-]";
        ManagerTemplate<VipManager>.instance.GetPlayerVipAndCardInfo(info.vip, info.card, nVipGrid, nVipList, nCard);
        if (info.player_id == PlayerManager.me.id)
        {
            nMyItem.SetActive(true);
            nOtherItem.SetActive(false);
        }
        else
        {

            nMyItem.SetActive(false);
            nOtherItem.SetActive(true);
        }
    }
}
