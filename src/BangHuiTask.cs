/*
 * Fills one TaskViewChild page of the task panel from TaskManager data and sends its button
 * presses to the server. UpdateBangHuiData reads a DailyTaskInfoResp and the current TaskInfo,
 * then sets the progress slider, title, star width, bonus text, reward slots, costs and button
 * states. Most buttons send a numbered request through ProtocolManager. The main task button waits
 * two frames and then either handles the task through OnBtnClick or sends a SHOW_TASK_PANEL
 * notification. The info and m_dtir fields keep the last refresh, so the click handlers and
 * PlayValue read the same data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Config;
using NetProtocol;
using PrireLin.Managers;

public class BangHuiTask : TaskViewChild
{

    public UISlider nSliderPro;
    public UILabel nSlideLab;
    public UILabel nLinQulab;
    public UIButton oneOver;
    public UIButton oneOver_b;
    public UIButton LinQu;
    public ClonePrefab nOneMoneyPre;
    public ClonePrefab nOneMoneyPre_b;
    public UILabel nTitle;
    public UILabel nDecTask;
    public UILabel nTaskInfo;
    public UISprite nXing;
    public UILabel nDecEx;
    public GameObject nItemPos;
    public UIButton nUpdateTask;
    public UIButton nAddXing;
    public UIButton nTaskBt;
    public UILabel taskButtonLabel;
    public ClonePrefab nUpdateMoneyPre;
    public ClonePrefab nAddXingPre;
    public GameObject middle;
    /// <summary>
    /// Current task from TaskManager.getBangHuiTaskInfo, replaced on each refresh; null means no
    /// task, which disables the refresh and star buttons and shows an overlay message.
    /// </summary>
    TaskInfo info;
    /// <summary>
    /// Last DailyTaskInfoResp; PlayValue reads finish_times and max_times from it, so
    /// UpdateBangHuiData must have stored it first.
    /// </summary>
    private DailyTaskInfoResp m_dtir;
    /// <summary>
    /// Finish count already animated; it starts at 0 and only PlayValue updates it, at the end of
    /// its run.
    /// </summary>
    private int mLastValue = 0;
    public GameObject nNullGame;
    public UILabel nOver;
    /// <summary>
    /// Reward slots reused across refreshes; slots beyond the current reward count are hidden, not
    /// removed.
    /// </summary>
    private List<CommonItemSlot> mSlot = new List<CommonItemSlot>();

    void Start()
    {
        // Each button gets one handler; the two one-key buttons share FinishSureOnResponse and
        // differ only in the type they send.
        Pool.GetComponent<UIEventListener>(oneOver).onClick = ClickOneOver;
        Pool.GetComponent<UIEventListener>(oneOver_b).onClick = ClickOneOverB;
        Pool.GetComponent<UIEventListener>(LinQu).onClick = ClickLinQu;
        Pool.GetComponent<UIEventListener>(nUpdateTask).onClick = ClickResTask;
        Pool.GetComponent<UIEventListener>(nAddXing).onClick = ClickAddXing;
        Pool.GetComponent<UIEventListener>(nTaskBt).onClick = ClickTask;
    }

    private void ClickResTask(GameObject go)
    {
        // Sends request 42009 with no body; the page changes only when UpdateBangHuiData runs
        // again.
        ProtocolManager.instance.SendMessage(42009, null);
    }

    private void ClickAddXing(GameObject go)
    {
        ProtocolManager.instance.SendMessage(42015, null);
    }

    private void ClickLinQu(GameObject go)
    {
        ProtocolManager.instance.SendMessage(42013, null);
    }

    private void ClickOneOverB(GameObject go)
    {
        // Type 2 belongs to oneOver_b, whose price is shown and checked in gold; type 1 belongs to
        // oneOver and bind_gold.
        FinishSureOnResponse(2);
    }

    private void ClickOneOver(GameObject go)
    {
        FinishSureOnResponse(1);
    }

    private void FinishSureOnResponse(int type)
    {
        // Both one-key buttons send request 42012, carrying only the type field.
        DailyTaskOneKeyReq qrq = new DailyTaskOneKeyReq();
        qrq.type = type;
        ProtocolManager.instance.SendMessage(42012, qrq);
    }

    IEnumerator PlayValue(float endValue)
    {
        // Position inside the current block of 20. For example, mLastValue 45 gives 45 - 40 = 5,
        // so the bar starts at 0.25; when the count equals max_times, the bar starts full instead
        // of at 0.
        int exFinishTime = mLastValue - mLastValue / 20 * 20;
        if (mLastValue == m_dtir.max_times)
        {
            exFinishTime = 20;
        }
        nSliderPro.value = exFinishTime / 20f;
        // Count of new finishes since the last animation; each one is 1/20 of the bar, so 3 new
        // finishes give addLent 0.15.
        int addValue = m_dtir.finish_times - mLastValue;

        float addLent = addValue / 20f;

        // Moves the bar 0.05 per frame until addLent is used up; dropping the integer part wraps a
        // value past 1 back near 0.
        while ((addLent -= 0.05f) > 0)
        {
            float lastV = nSliderPro.value + 0.05f;
            lastV = lastV - (int)lastV;
            nSliderPro.value = lastV;
            yield return 0;
        }


        // Remembers the count so the next run animates only newer finishes, then snaps to the
        // caller's endValue.
        mLastValue = m_dtir.finish_times;
        nSliderPro.value = endValue;


        yield return 0;
    }

    public void UpdateBangHuiData(bool isUpdate = true)
    {
        // With no data from TaskManager the method returns at once, and the page keeps whatever it
        // showed before.
        DailyTaskInfoResp dtir = TaskManager.instance.GetBangHuiTaskData();


        if (dtir == null)
            return;
        m_dtir = dtir;
        // The 0.001 keeps the divisor non-zero when max_times is 0; for example, 10 of 20 gives
        // just under 0.5.
        nSliderPro.value = dtir.finish_times / (dtir.max_times + 0.001f);
        nSlideLab.text = dtir.finish_times.ToString() + "/" + dtir.max_times.ToString();
        // Blocks of 20 finishes not yet rewarded: 45 finishes with 1 reward gives 45/20 - 1 = 1,
        // shown as a count; 0 or less hides the label.
        int mustTime = dtir.finish_times / 20 - dtir.reward_times;
        nLinQulab.gameObject.SetActive(mustTime > 0);
        nLinQulab.text = mustTime.ToString();
        // These enables are only a starting state; the cost checks further down can turn oneOver
        // and oneOver_b off again.
        oneOver.isEnabled = dtir.finish_times < dtir.max_times;
        oneOver_b.isEnabled = dtir.finish_times < dtir.max_times;
        nTaskBt.isEnabled = dtir.finish_times < dtir.max_times;
        // Shows finish_times + 1 over max_times; for example, 4 of 20 done shows 5/20. The
        // full-count and no-task branches below replace this text.
        nTitle.text = "[ffd095]环数 [fef96d]" + (dtir.finish_times + 1).ToString() + "/" + dtir.max_times.ToString();
        if (GuildManager.instance.guildInfo != null)
        {
            nDecTask.text = "[b08753](当前帮会[fef96d]" + GuildManager.instance.guildInfo.level.ToString() + "级[-],可完成[fef96d]" + dtir.max_times.ToString() + "环[-]任务)";
        }
        else
        {
            nDecTask.text = "您当前还没有帮会";
        }

        // Width is 48 per star minus 5, so 3 stars give 139; the bonus table is read at row star -
        // 1, which needs star to be at least 1.
        nXing.width = 48 * dtir.star - 5;
        nDecEx.text = "[ffd095](星数奖励加成: [44c632]" + TaskManager.instance.nDailyTaskStarDataTbl.data[dtir.star - 1] + "%[-])";
        info = TaskManager.instance.getBangHuiTaskInfo();
        // The empty-state object appears only when there is neither a task nor guildInfo.
        nNullGame.SetActive(info == null && GuildManager.instance.guildInfo == null);
        if (info != null)
        {
            Taskcfg cfg = TaskManager.instance.GetTaskDetail(info.tid);
            // Only the first target and the first reward entry of the task config are used.
            nTaskInfo.text = TaskManager.instance.GetTaskTargetInfo(cfg.target[0], info);
            // The first slot is created under nItemPos once; getCloneList then gets it as the
            // template, with a 155-unit horizontal step and the total reward count.
            if (mSlot.Count == 0)
            {
                mSlot.Add(UIManager.instance.createItemSlot(nItemPos, UIManager.ObjectType.OT_ITEM));
            }
            UIManager.instance.getCloneList(mSlot[0], mSlot[0].gameObject, new Vector3(155, 0, 0), cfg.reward[0].data.goods.Count + cfg.reward[0].data.currency.Count, 1, mSlot);
            // Currency rewards come first, then goods: with 2 currencies and 1 goods item, slots 0
            // and 1 show currencies, slot 2 shows goods[0], and any other slot is hidden.
            for (int i = 0; i < mSlot.Count; i++)
            {
                if (cfg.reward[0].data.currency.Count + cfg.reward[0].data.goods.Count > i)
                {
                    mSlot[i].gameObject.SetActive(true);
                    if (i < cfg.reward[0].data.currency.Count)
                    {
                        Config.TaskRewardDataCurrency temp = cfg.reward[0].data.currency[i];
                        // GetGoodsID turns the currency name into an item id, so the currency
                        // displays like goods.
                        mSlot[i].UpdateSlotWithNum(GetGoodsID(temp.currency), Vector3.zero, temp.count);
                    }
                    else if (i < cfg.reward[0].data.currency.Count + cfg.reward[0].data.goods.Count)
                    {
                        Config.TaskRewardDataGoods temp = cfg.reward[0].data.goods[i - cfg.reward[0].data.currency.Count];
                        mSlot[i].UpdateSlotWithNum(temp.gid, Vector3.zero, temp.number);
                    }
                    mSlot[i].border.gameObject.SetActive(true);
                }
                else
                {
                    mSlot[i].gameObject.SetActive(false);
                }
            }
            InitButton(info);
            // The refresh and star buttons stay enabled only below 5 stars; the checks that follow
            // can still turn them off.
            nUpdateTask.isEnabled = dtir.star < 5;
            nAddXing.isEnabled = dtir.star < 5;
        }
        else
        {
            nTaskInfo.text = "无任务";
            nUpdateTask.isEnabled = false;
            nAddXing.isEnabled = false;
            nTitle.text = "[ffd095]环数已满";
        }
        // Runs after the task branch, so a full count overrides the buttons and title set there.
        if (dtir.finish_times == dtir.max_times)
        {
            nUpdateTask.isEnabled = false;
            nAddXing.isEnabled = false;
            nTitle.text = "[ffd095]环数已满";
        }

        DailyTaskConfigDataTbl dtct = TaskManager.instance.nDailyTaskConfigDataTbl;
        // Every cost comes from the first row of the daily task config table.
        int refreshBindGold = dtct.data[0].refreshBindGold;
        int refreshGold = dtct.data[0].refreshGold;
        int refreshStarBindGold = dtct.data[0].refreshStarBindGold;
        int refreshStarGold = dtct.data[0].refreshStarGold;

        // oneMax is 1 here, so each one-key cost equals its config value.
        int oneMax = 1;
        if (oneMax <= 0)
        {
            oneMax = dtir.max_times;
        }
        int oneKeyBindGold = dtct.data[0].oneKeyBindGold * oneMax;
        int oneKeyGold = dtct.data[0].oneKeyGold * oneMax;
        // Each cost check that finds the player's balance too low shows the amount in red with the
        // [ff0000] color tag and disables the matching button; enough balance leaves the earlier
        // enable state as it was.
        if (PlayerManager.me.bind_gold >= oneKeyBindGold)
        {
            ((MoneyTool)nOneMoneyPre.instance).SetData("bind_gold",
                oneKeyBindGold.ToString());
        }
        else
        {
            ((MoneyTool)nOneMoneyPre.instance).SetData("bind_gold",
                "[ff0000]" + oneKeyBindGold.ToString());
            oneOver.isEnabled = false;
        }
        if (PlayerManager.me.gold >= oneKeyGold)
        {
            ((MoneyTool)nOneMoneyPre_b.instance).SetData("gold",
                oneKeyGold.ToString());
        }
        else
        {
            ((MoneyTool)nOneMoneyPre_b.instance).SetData("gold",
                "[ff0000]" + oneKeyGold.ToString());
            oneOver_b.isEnabled = false;
        }

        // The refresh cost is checked against bind_coin, while the one-key costs use bind_gold and
        // gold.
        if (PlayerManager.me.bind_coin >= refreshBindGold)
        {
            ((MoneyTool)nUpdateMoneyPre.instance).SetData("bind_coin",
                refreshBindGold.ToString());
        }
        else
        {
            ((MoneyTool)nUpdateMoneyPre.instance).SetData("bind_coin",
                "[ff0000]" + refreshBindGold.ToString());
            nUpdateTask.isEnabled = false;
        }

        // Overlay order: all finished (with max_times not 0) comes first, then no task, then no
        // guild; only when none of these apply are the middle controls shown and the overlay
        // hidden.
        nOver.gameObject.SetActive(true);
        if (dtir.max_times == dtir.finish_times && dtir.max_times != 0)
        {
            hide_middle(true);
            nOver.text = "今日讨伐任务已完成";
        }
        else if (info == null)
        {
            hide_middle(true);
            nOver.text = "当前没有可接的讨伐任务";
        }
        else if (GuildManager.instance.guildInfo == null)
        {
            hide_middle(true);
            nOver.text = "加入帮会后方可进行任务";
        }
        else
        {
            hide_middle(false);
            nOver.text = string.Empty;
            nOver.gameObject.SetActive(false);
        }

        // The gold one-key price shows only while no overlay message is active.
        nOneMoneyPre_b.SetActive(!nOver.gameObject.activeSelf);
    }

    private void hide_middle(bool isHide)
    {
        // Each name is looked up among this transform's children; names not found are skipped, and
        // middle is toggled in every case.
        Transform tr = null;
        string[] names = new string[]{
          "reward","star","updateTask","updateXing","Money_task"
        };
        for (int i = 0; i < names.Length; i++)
        {
            tr = transform.Find(names[i]);
            if (tr != null)
                tr.gameObject.SetActive(!isHide);
        }

        middle.SetActive(!isHide);
    }

    private long GetGoodsID(string valueType)
    {
        // Two currency names map to fixed item ids; every other name goes through
        // CurrencyUtil.P2G.
        switch (valueType)
        {
            case "god_armor": return 299986;
            case "god_weapon": return 299966;
            default:
                return CurrencyUtil.P2G(valueType);
        }
    }

    void InitButton(TaskInfo taskInfo)
    {
        // Statuses 0, 1, 2 and 4 set the label; status 1 looks up an OTManager key built from the
        // first target's type, and any other status is only passed to DaltaVo.Log.
        int status = taskInfo.status;
        switch (status)
        {
            case 0:
                taskButtonLabel.text = "接受任务";
                break;
            case 1:
                taskButtonLabel.text = OTManager.Get(
                    "task_tareget_btn" + taskInfo.target[0].type);
                break;
            case 2:
                taskButtonLabel.text = "领取奖励";
                break;
            case 4:
                Taskcfg config = TaskManager.instance.GetTaskDetail(taskInfo.tid);
                // Only the first access condition is read. For a "lv" condition the label shows
                // condVal1 + 1, so "29" gives 30; int.Parse throws if condVal1 is not a number.
                Config.TaskCond cond = config.accessCond[0];

                if (cond.condKey == "lv")
                {
                    int level = int.Parse(cond.condVal1);
                    taskButtonLabel.text = "（" + (level + 1) + "级可接）";
                }
                else
                {
                    taskButtonLabel.text = "不可接";
                }
                break;
            default:
                DaltaVo.Log(taskInfo.status, string.Empty);
                break;
        }
    }

    private void ClickTask(GameObject go)
    {
        // Clears the current fight target first; the coroutine captures info as it is at click
        // time.
        EventManager.instance.DispatchEvent(EventManager.instance,
            "USER_INPUT");
        FightManager.instance.cleanCurTarget();
        StartCoroutine(playFun(info));
    }

    IEnumerator playFun(TaskInfo task)
    {
        yield return 0;
        yield return 0;
        TaskManager.instance.RemoveTaskDelay();
        Taskcfg cfg = TaskManager.instance.GetTaskDetail(task.tid);
        // Marks the task active and cancels any path guide before choosing how to handle it.
        TaskManager.instance.ActiveTaskID = task.id;
        PathGuideManager.instance.CancelPathGuide();
        EventManager.instance.DispatchEvent(EventManager.instance,
            "ACTIVE_SHOURTCUT_INFO", false);
        // Tasks with deliveryWay "panel" are handled here by status through OnBtnClick; all others
        // send SHOW_TASK_PANEL.
        if (cfg.deliveryWay == "panel")
        {
            OnBtnClick(null);
        }
        else
        {
            PureMVC.Patterns.Facade.Instance.SendNotification("SHOW_TASK_PANEL");
        }
    }
    /// <summary>
    /// 任务按钮点击响应
    /// </summary>
    private void OnBtnClick(GameObject gb)
    {
        // Statuses other than 0, 1 and 2 return without acting; accepting and continuing close the
        // panel, while claiming a reward leaves it open.
        switch (this.info.status)
        {
            case 0:
                OnAcceptClick();
                break;
            case 1:
                OnContinueClick();//点击前往任务
                break;
            case 2:
                OnAwardClick();//点击领取  领奖
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// 前往任务
    /// </summary>
    void OnContinueClick()
    {
        EventManager.instance.DispatchEvent(EventManager.instance,
            "USER_INPUT");
        TaskManager.instance.ActiveTaskID = this.info.id;
        TaskManager.instance.GuideToTask(this.info, false);
        Close();
    }

    /// <summary>
    /// 领奖
    /// </summary>
    void OnAwardClick()
    {

        PureMVC.Patterns.Facade.Instance.SendNotification(TaskCommand.NAME,
            info.id, "REWARD_TASK");

    }

    /// <summary>
    /// 接受点击
    /// </summary>
    void OnAcceptClick()
    {
        PureMVC.Patterns.Facade.Instance.SendNotification(TaskCommand.NAME,
            info.id, "ACCEPT_TASK");
        Close();
    }

    void Close()
    {
        // Closes the whole task panel by its prefab path, not just this page.
        UIManager.instance.CloseUIPanel(
            "UI/Prefab/Task/NewTaskPanel");
    }

    public override void InitPanel(string str)
    {
        // Each time NewTask initialises this page, it is refreshed from TaskManager data.
        UpdateBangHuiData(false);
    }
}
