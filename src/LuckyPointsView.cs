using System.Collections.Generic;
using UnityEngine;
using Config;
using PrireLin.Managers;
using PureMVC.Patterns;

/// <summary>
/// The lucky draw's points exchange (UI/Prefab/Lucky/PointsPanel): the player's points (13067) and
/// one row per exchange config row, its item and price in points; a row's press exchanges it.
/// </summary>
public class LuckyPointsView : Panel
{
    public UILabel txtPoints;
    public UILabel rowTemplate;
    public UIGrid grid;

    private List<UILabel> rows = new List<UILabel>();

    protected override void _Opened()
    {
        _RefreshPanel();
    }

    public override void _RefreshPanel()
    {
        txtPoints.text = (Facade.Instance.RetrieveProxy(LuckyProxy.NAME) as LuckyProxy).points.ToString();
        List<LuckyExchange> cfgs = DataManager.instance.GetData<DataLuckyExchangeTbl>(ResConfig.TPL_LUCKYEXCHANGE).data;
        for (int i = 0; i < cfgs.Count; i++)
        {
            if (rows.Count <= i)
            {
                rows.Add(NGUITools.AddChild(grid.gameObject, rowTemplate.gameObject).GetComponent<UILabel>());
            }
            int id = cfgs[i].id;
            rows[i].text = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfgs[i].item.type).goodsName + " x" +
                cfgs[i].item.num + "  " + cfgs[i].points;
            Pool.GetComponent<UIEventListener>(rows[i]).onClick =
                go => Facade.Instance.SendNotification(LuckyCommand.NAME, id, LuckyNotes.LUCKY_EXCHANGE_REQ);
        }
        rowTemplate.gameObject.SetActive(false);
        grid.Reposition();
    }
}
