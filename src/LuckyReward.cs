/*
 * Renders lucky-draw results. LuckyLogItem formats one log line, naming the player and the item as
 * links, with a formatted time. LuckyRewardItem fills an item slot and starts its scale tween with
 * the given delay and duration.
 */
using Config;
using PrireLin.Managers;
using NetProtocol;
using UnityEngine;

public class LuckyLogItem : MonoBehaviour
{
    public UILabel txtItem;
    public UILabel txtTime;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    internal void SetData(IdNameIndex idNameIndex)
    {
        var icfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(idNameIndex.index);
        var c = InvGameItem.GetColor(icfg);
        // Builds NGUI markup with a player link keyed player_<id> and an item link keyed
        // itemcfg_<index>; the same index is also used to look up the goods config for the item
        // name.
        txtItem.text =
            "[url=player_" + idNameIndex.id.ToString() +
            "][u][fff600]" + idNameIndex.name + "[-][/u][/url] 获得   " +
            "[url=itemcfg_" + idNameIndex.index.ToString() +
            "][u]" + icfg.goodsName + "[/u][/url]";
        txtTime.text = GetTime(idNameIndex.time);
        gameObject.SetActive(true);
    }

    string GetTime(int time)
    {
        return ManagerTemplate<TimeManager>.instance.GetDateByFormat(time, "[yyyy年MM月dd日 HH:mm:ss]");
    }
}

public class LuckyRewardItem : MonoBehaviour
{
    public GameObject effect;
    public ClonePrefab itemCP;
    public UIPlayTween playTween;
    public TweenTransform tweenTransform;
    public TweenScale tweenScale;

    CommonItemSlot item
    {
        get { return itemCP.GetObject<CommonItemSlot>(); }
    }

    internal void Show(int goodsID, float delay, float duration, int num)
    {
        // num is narrowed to short, so counts above 32767 do not keep their value.
        CommonItem common = new CommonItem(goodsID, (short)num);
        item.UpdateCommonItemSlot(common);
        item.txtItemName.gameObject.SetActive(true);
        // Only the scale tween receives delay and duration; the play tween starts forward and the
        // transform tween is enabled.
        tweenScale.delay = delay;
        tweenScale.duration = duration;
        playTween.Play(true);
        tweenTransform.enabled = true;
    }
}
