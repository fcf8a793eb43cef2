/*
 * Builds a tabbed activity panel with one cloned button and one cloned view holder for each entry
 * in two static, parallel lists of tab names and view prefab paths. _Init may drop the first tab
 * once per run, clones the buttons and views, links each button to its view, hides tabs switched
 * off through SetKey and binds red-point hints by path. _FunPanel then selects a tab by index or
 * path, shows only that tab's view and refreshes the red points.
 */
using UnityEngine;
using Config;

using System.Collections.Generic;
using NetProtocol;
using PrireLin.Managers;

/// <summary>
/// 充值活动界面
/// </summary>
public class LastActivityComPanel : Panel
{
    public UIButton nTempBt;
    public UIGrid btnGrid;
    public GameObject viewCon;
    public ClonePrefab cloneTmplet;

    /// <summary>
    /// Tab visibility keyed by full view path; a path that was never set counts as visible.
    /// </summary>
    private static Dictionary<string, bool> mKey = new Dictionary<string, bool>();

    /// <summary>
    /// Index i here matches index i in btnViewPathList, so both lists must change together.
    /// </summary>
    static List<string> btnNameList = new List<string>()
    {
        "首充有奖",
        "每日充值",
        "充值送翅膀",
        "冰凰之翼",
        "年卡月卡",
        "充值返利"
    };

    static List<string> btnViewPathList = new List<string>()
    {
        "UI/Prefab/Activity/Page/FirstRechargePanel",   //首充有奖玩法view 
        "UI/Prefab/LastActivity/DailyFirstRechargeView",       //每日首冲
        "UI/Prefab/Activity/Page/WingPanel",            //翅膀
        "UI/Prefab/LastActivity/WeeklyRechargeView",
        "UI/Prefab/Activity/Page/InvestPanel",          //投资
        "UI/Prefab/Activity/Page/RechargePanel"         //充值回馈
    };



    List<UIButton> btnList = new List<UIButton>();
    List<ClonePrefab> viewList = new List<ClonePrefab>();
    /// <summary>
    /// Static, so the first tab is removed from the static lists at most once per run, even across
    /// panel instances.
    /// </summary>
    static bool hasDeleteShouchong = false;


    public static void SetKey(string key, bool state)
    {
        mKey[key] = state;
    }

    public static bool getKeyState(string key)
    {
        if (mKey.ContainsKey(key) == false)
            return true;

        return mKey[key];
    }

    public static int getKeyIndex(string key)
    {
        // Matches a full path or its last segment: "DailyFirstRechargeView" gives 1, or 0 once the
        // first tab is gone. Finding no match also gives 0.
        for (int i = 0; i < btnViewPathList.Count; ++i)
        {
            if (key == btnViewPathList[i] || btnViewPathList[i].EndsWith("/" + key))
                return i;
        }
        return 0;
    }

    protected override void _Init()
    {
        // Once gift 10001 is in HAS_GET, the first name and path are removed together, which keeps
        // the two lists aligned.
        if(ManagerTemplate<GiftManager>.instance.GetGiftState(10001) == GiftManager.GiftState.HAS_GET && !hasDeleteShouchong)
        {
            btnNameList.RemoveAt(0);
            btnViewPathList.RemoveAt(0);
            hasDeleteShouchong = true;
        }
        ManagerTemplate<UIManager>.instance.getCloneList<UIButton>(nTempBt, nTempBt.gameObject, new Vector3(0, -50f, 0), 1, btnNameList.Count, btnList);
        ManagerTemplate<UIManager>.instance.getCloneList<ClonePrefab>(cloneTmplet, cloneTmplet.gameObject, new Vector3(0, 0, 0), 1, btnNameList.Count, viewList);
        for (int i = 0; i < btnList.Count; ++i)
        {
            btnList[i].SetButtonLabel(btnNameList[i]);
            viewList[i].nTypePath = btnViewPathList[i];

            // Checking a button activates its paired view through UIToggledObjects.
            btnList[i].gameObject.GetComponent<UIToggledObjects>().activate.Add(viewList[i].gameObject);
        }

        for (int i = 0; i < btnList.Count; ++i)
        {
			viewList[i].gameObject.SetActive(false);
            // Visibility is looked up by each tab's full path, so SetKey must be called with that
            // full path.
            btnList[i].gameObject.SetActive(getKeyState(btnViewPathList[i]));
        }

        nTempBt.gameObject.SetActive(false);
        cloneTmplet.gameObject.SetActive(false);
        btnGrid.Reposition();

        // Red points are bound by view path, so they follow their tabs when the first tab is removed.
        BindHint("ZP_FIRST_RECHARGE", "UI/Prefab/Activity/Page/FirstRechargePanel");
        BindHint("DAILY_RECHARGE_GOLD", "UI/Prefab/LastActivity/DailyFirstRechargeView");

        BindHint("YEAR_MONTH_CARD", "UI/Prefab/Activity/Page/InvestPanel");
        UpdateAllShine();
    }

    private void BindHint(string key, string path)
    {
        // A path not in the list, such as the removed first tab, binds nothing.
        int idx = btnViewPathList.IndexOf(path);
        if (idx >= 0)
            ManagerTemplate<RedPointManager>.instance.bindView(key, btnList[idx].hint);
    }

    private void UpdateAllShine()
    {

        ManagerTemplate<GiftManager>.instance.isCanGetZp();
        ManagerTemplate<NewActivityManager>.instance.RedPointForGoldAct(1);
        ManagerTemplate<NewActivityManager>.instance.CardShine();
    }


    public override void _FunPanel(string funType)
    {
        // funType is a tab index into the current lists, so it has to account for the first tab
        // having been removed; a view path names its tab wherever it now sits.
        int tab;
        // A name with no match falls back to tab 0 through getKeyIndex. A number outside the list
        // selects no tab and hides every view.
        if (!int.TryParse(funType, out tab)) tab = getKeyIndex(funType);
        for (int i = 0; i < btnList.Count; ++i)
        {
            btnList[i].GetComponent<UIToggle>().value = i == tab;
            viewList[i].gameObject.SetActive(i == tab);
            if (i == tab)
            {
                // When the view holder returns a NewActivityChild, that child is told to refresh.
                var act = viewList[tab].GetObject<NewActivityChild>(false);
                if(act != null)
                    act.UpdatePanel();
            }
        }

        UpdateAllShine(); 
    }
}
