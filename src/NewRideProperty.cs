/*
 * Drives the mount-upgrade panel: showInfoProperty takes a server MountGetResp and its Mountcfg
 * and fills labels, buttons, arrows, cost sprites and the progress bar. Two coroutines started in
 * OnEnable run while the panel is active. PlayFun animates the bar toward the cumulative progress
 * that Valueall gathers from MountManager.MountUpinfo. CreatEffect spawns one effect clone per
 * queued critical value that Valueall pushed into crisgroup. mcfg and info must be set by
 * showInfoProperty before PlayFun's inner loop runs, since that loop reads both.
 */
using PrireLin.Managers;
using NetProtocol;
using System;
using System.Collections;
using UnityEngine;

public class NewRideProperty : MonoBehaviour
{
    public UILabel nRideName;
    public UIButton nUpBT;
    public UIButton nDownBT;
    public UIButton nClickbt;
    public UIButton nOncebt;
    public UIButton nLeftArrowbt;
    public UIButton nRightArrowbt;
    public UISlider nSlider;
    public TextureAssetLoader rideImageLoader;
    public RollNumController rollNum;
    public NewRideStarsPoints starpoint;
    public UILabel nUpLeft;
    public UILabel nUpRight;
    public UILabel nVipChanceLabel;
    /// <summary>
    /// Latest response passed to showInfoProperty; PlayFun reads cur_progress and cfg_id from it
    /// when an animation ends.
    /// </summary>
    private MountGetResp info;
    /// <summary>
    /// cfg_id shown last, so the name and image reload only when it changes.
    /// </summary>
    private long mIdinfo;
    public NewRidePratice praticeRide;
    public NewRideChoice choiceRide;
    public UILabel nSliderProcess;
    private Config.Mountcfg infocfg;
    public UISprite nSpiteMateial;
    public UISprite nSpiteMateialnew;
    public UISprite nSpiteGold;
    public UISprite nSpiteBcoin;
    public UISprite nSpiteCoin;
    public UISprite nMountNameSp;
    public UILabel nTopRide;
    public UIGrid nGridnew;
    public UIGrid nGrid;
    /// <summary>
    /// Power shown last, so the number roll plays only when it changes.
    /// </summary>
    private int mPowinfo;
    /// <summary>
    /// Only the first showInfoProperty call sets the bar directly; later updates are animated by
    /// PlayFun.
    /// </summary>
    private bool mIsFirst = true;
    public UISprite nMaterial;
    public UIButton nGotoMountSoulBT;
    public UILabel nUnLockLvtxt;
    public TextureAssetLoader mountsoulImageLoader;
    public GameObject nMountSoulObj;
    public GameObject nLVupObj;
    public GameObject nSliderObj;
    public GameObject nPointObj;
    public GameObject nNextObj;
    public GameObject nEffect;
    public GameObject nSliderEff;
    /// <summary>
    /// Seconds over which PlayFun spreads one progress gain; 1 makes each frame step betweenValue *
    /// deltaTime.
    /// </summary>
    private float nTime = 1f;
    /// <summary>
    /// Progress shown inside the current bar; it wraps by subtracting mcfg.progress when the bar
    /// fills.
    /// </summary>
    private int LastProcess;
    private MountPracticeResp upinfo;
    private Config.Mountcfg mcfg;
    /// <summary>
    /// Amount PlayFun has animated so far; it chases processinfo.
    /// </summary>
    private int curValue;
    /// <summary>
    /// Queue of critical values above 100, filled by Valueall and drained from index 0 by
    /// CreatEffect.
    /// </summary>
    private System.Collections.Generic.List<int> crisgroup = new System.Collections.Generic.List<int>();
    /// <summary>
    /// Running total of all progress gained since the component was created; Valueall only adds to
    /// it.
    /// </summary>
    private int processinfo;
    /// <summary>
    /// Effect clones spawned by CreatEffect, kept so OnEnable can destroy them.
    /// </summary>
    private System.Collections.Generic.List<GameObject> crisnumberObj = new System.Collections.Generic.List<GameObject>();
    /// <summary>
    /// Latch so CreatEffect reads the queue size once per burst; it stays false until the queue is
    /// empty again.
    /// </summary>
    private bool clockinfo = true;
    /// <summary>
    /// Today's practice count, clamped in showInfoProperty to a valid index into goldPerTime and
    /// bindGoldPerTime.
    /// </summary>
    private int TodayUpNum;

    public System.Collections.Generic.List<PropertyUnit> propertyUnitListnew =
        new System.Collections.Generic.List<PropertyUnit>();
    public System.Collections.Generic.List<PropertyUnit> propertyUnitList =
        new System.Collections.Generic.List<PropertyUnit>();

    private void Start()
    {
        Pool.GetComponent<UIEventListener>(this.nGotoMountSoulBT).onClick =
            new UIEventListener.VoidDelegate(this.GotoMountSoul);
    }

    private void GotoMountSoul(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Mount/MountPanel", true, "1", 0, null, 100);
    }

    private void OnEnable()
    {
        // Stopping first keeps each loop to one copy after the panel is disabled and enabled
        // again.
        this.StopAllCoroutines();
        // Clones from an earlier activation are destroyed and the queues reset before the loops
        // restart.
        for (int i = 0; i < this.crisnumberObj.Count; i++)
        {
            UnityEngine.Object.Destroy(this.crisnumberObj[i]);
        }
        this.crisgroup = new System.Collections.Generic.List<int>();
        this.crisnumberObj = new System.Collections.Generic.List<GameObject>();
        base.StartCoroutine(this.PlayFun());
        base.StartCoroutine(this.CreatEffect());
    }

    private IEnumerator PlayFun()
    {
        // Runs until LoopChecker reports a break; each pass re-reads the target and animates
        // toward it.
        while (true)
        {
            if (LoopChecker.CheckBreaker("NewRideProperty.PlayFun")) break;

            int allvalue = this.Valueall();
            // The gap is fixed at the start of a pass, so the per-frame step stays constant while
            // the pass lasts.
            float betweenValue = allvalue - this.curValue;
            while (this.curValue < allvalue)
            {
                // Clears the flag so Valueall adds this batch of MountUpinfo only once.
                ManagerTemplate<MountManager>.instance.isUping = false;
                // Step is ceil(gap * deltaTime / nTime), always at least 1 while the gap is
                // positive; e.g. gap 60 and deltaTime 0.02 gives ceil(1.2) = 2.
                this.LastProcess += (int)Math.Ceiling((double)(betweenValue * Time.deltaTime / this.nTime));
                this.nSlider.value = this.LastProcess / (float)this.mcfg.progress;
                // The glow moves linearly with the bar: x = 190 at value 0, 360 at 0.5, 530 at 1.
                this.nSliderEff.transform.localPosition = new Vector3(190f + 340f * this.nSlider.value, -193f, 0f);
                this.curValue += (int)Math.Ceiling((double)(betweenValue * Time.deltaTime / this.nTime));
                this.nSliderProcess.text = this.LastProcess.ToString() + "/" + this.mcfg.progress.ToString();
                // On overflow the bar wraps, e.g. LastProcess 105 with progress 100 shows 5/100.
                if (this.LastProcess >= this.mcfg.progress)
                {
                    this.LastProcess -= this.mcfg.progress;
                    this.nSlider.value = this.LastProcess / (float)this.mcfg.progress;
                    this.nSliderProcess.text = this.LastProcess.ToString() + "/" + this.mcfg.progress.ToString();
                }
                // At the target the bar snaps to the server's cur_progress and reloads mcfg,
                // because the mount may have moved to a new cfg_id.
                if (this.curValue >= allvalue)
                {
                    this.curValue = allvalue;
                    this.LastProcess = this.info.cur_progress;
                    this.mcfg = ManagerTemplate<MountManager>.instance.GetMountCfg(this.info.cfg_id);
                    this.nSlider.value = this.LastProcess / (float)this.mcfg.progress;
                    this.nSliderEff.transform.localPosition = new Vector3(190f + 340f * this.nSlider.value, -193f, 0f);
                    this.nSliderEff.SetActive(false);
                    this.nSliderProcess.text = this.LastProcess.ToString() + "/" + this.mcfg.progress.ToString();
                    break;
                }
                yield return 0;
            }
            yield return 0;
        }
    }

    private int Valueall()
    {
        // Progress is added only while isUping is set; PlayFun clears that flag, so each
        // MountUpinfo is counted once.
        if (ManagerTemplate<MountManager>.instance.MountUpinfo != null && ManagerTemplate<MountManager>.instance.isUping)
        {
            this.upinfo = ManagerTemplate<MountManager>.instance.MountUpinfo;
            for (int i = 0; i < this.upinfo.progress_cris.Length; i++)
            {
                this.processinfo += this.upinfo.progress_cris[i].progress;
                int crisnumber = this.upinfo.progress_cris[i].critical;
                // Only values above 100 are queued as criticals and turn the bar glow on.
                if (crisnumber > 100)
                {
                    this.crisgroup.Add(crisnumber);
                    this.nSliderEff.SetActive(true);
                }
            }
        }
        return this.processinfo;
    }

    private IEnumerator CreatEffect()
    {
        int count = 0;
        while (true)
        {
            if (LoopChecker.CheckBreaker("NewRideProperty.CreatEffect")) break;

            // Shows one queued critical per pass, then waits before showing the next one.
            if (this.crisgroup.Count > 0)
            {
                if (this.clockinfo)
                {
                    // count is the burst size captured when the queue first holds entries; it
                    // fixes the spacing for the whole burst.
                    count = this.crisgroup.Count;
                }
                this.clockinfo = false;
                // The value is split into digits: 250 gives x = 250 / 100 = 2 and y = (250 % 100)
                // / 10 = 5.
                int crisnumberx = this.crisgroup[0] / 100;
                int num = this.crisgroup[0] % 100;
                int crisnumbery = num / 10;
                // The clone copies the template's parent, position and scale, so it appears where
                // the hidden template sits.
                GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.nEffect);
                gameObject.transform.parent = this.nEffect.transform.parent;
                gameObject.transform.localPosition = this.nEffect.transform.localPosition;
                gameObject.transform.localScale = this.nEffect.transform.localScale;
                gameObject.SetActive(true);
                gameObject.GetComponent<RideEffectControl>().SetInfo(crisnumberx, crisnumbery, count);
                this.crisnumberObj.Add(gameObject);
                this.crisgroup.RemoveAt(0);
                // Delay is 1.5 / count with a floor of 0.3 s: count 3 waits 0.5 s, count 10 waits
                // 0.3 s.
                float timezs = (1.5f / count > 0.3f) ? (1.5f / count) : 0.3f;
                yield return new WaitForSeconds(timezs);
            }
            else
            {
                this.clockinfo = true;
            }
            yield return 0;
        }
    }

    /// <summary>
    /// Takes the server response, stores it and its cfg, and refreshes every panel part. Later
    /// steps depend on this order: MountSoulShow runs before the top-level check, so hiding at top
    /// level is not undone, and UpRideCoin runs before UpRideMaterial, which may overwrite
    /// nUpRight.
    /// </summary>
    public void showInfoProperty(MountGetResp rep)
    {
        this.info = rep;
        Config.Mountcfg mcfg = ManagerTemplate<MountManager>.instance.GetMountCfg(rep.cfg_id);
        this.TodayUpNum = (int)rep.today_practice_times;
        int maxpracticeTimes = mcfg.practiceTimes;
        // VIP privilege 27, when present, is parsed as extra practices added to the cfg's daily
        // limit.
        string vipnum = ManagerTemplate<VipManager>.instance.GetVipPrivilege(PlayerManager.me.vip, 27);
        if (vipnum != null)
        {
            maxpracticeTimes += int.Parse(vipnum);
        }
        int todayNumber = maxpracticeTimes - (int)rep.today_practice_times;
        // Remaining count is shared through MountManager; it is negative if more practices were
        // used than allowed.
        ManagerTemplate<MountManager>.instance.MountUpTimes = todayNumber;
        string color = "[ff0000]";
        if (todayNumber > 0)
        {
            color = "[00ff00]";
        }
        // At a limit of 20000 or more, the remaining-count label is left empty.
        if (maxpracticeTimes >= 20000)
        {
            this.nVipChanceLabel.text = string.Empty;
        }
        else
        {
            this.nVipChanceLabel.text = "[f3ecb4]今日剩余提升次数：[-]" + color + todayNumber.ToString() + "[-]";
        }
        // Clamps the index, e.g. 7 practices with 5 cost entries uses index 4, so every later
        // practice costs the last entry.
        if (this.TodayUpNum > mcfg.goldPerTime.Count - 1)
        {
            this.TodayUpNum = mcfg.goldPerTime.Count - 1;
        }
        this.praticeRide.sendTheResp(rep, this.TodayUpNum);
        this.choiceRide.sendResptoChoice(rep, mcfg);
        this.infocfg = mcfg;
        // Clears pending criticals so an earlier burst does not replay after fresh data arrives.
        this.crisgroup = new System.Collections.Generic.List<int>();
        if (this.mPowinfo != rep.power)
        {
            this.rollNum.RollNumStyle2(rep.power);
        }
        this.mPowinfo = rep.power;
        if (this.mIsFirst)
        {
            this.nSliderProcess.text = rep.cur_progress.ToString() + "/" + mcfg.progress.ToString();
            this.nSlider.value = rep.cur_progress / (float)mcfg.progress;
            this.mcfg = ManagerTemplate<MountManager>.instance.GetMountCfg(rep.cfg_id);
            this.LastProcess = rep.cur_progress;
        }
        this.mIsFirst = false;
        // oper_type 0 shows the up button and 1 the down button; any other value leaves both as
        // they were.
        if (rep.oper_type == 0)
        {
            this.nUpBT.gameObject.SetActive(true);
            this.nDownBT.gameObject.SetActive(false);
        }
        else if (rep.oper_type == 1)
        {
            this.nUpBT.gameObject.SetActive(false);
            this.nDownBT.gameObject.SetActive(true);
        }
        if (this.mIdinfo != rep.cfg_id)
        {
            this.nRideName.text = mcfg.name;
            this.rideImageLoader.SetAsset(mcfg.panelResourceId);
        }
        this.mIdinfo = rep.cfg_id;
        this.MountSoulShow(mcfg, rep);
        // Full stars with zero points and no next id marks the top mount: compare fields are
        // cleared and the upgrade controls are disabled and hidden.
        if (rep.star == mcfg.starsPerId && rep.point == 0)
        {
            if (mcfg.nextId == 0)
            {
                this.propertyUnitList.Clear();
                this.nTopRide.text = "恭喜你，已将坐骑升到至尊顶级！";
                this.nTopRide.color = Color.red;
                this.nClickbt.isEnabled = false;
                this.nOncebt.isEnabled = false;
                this.nNextObj.SetActive(false);
                this.nSliderObj.SetActive(false);
                this.nLVupObj.SetActive(false);
            }
        }
        else
        {
            ManagerTemplate<MountManager>.instance.NewSetComparePropertyField(this.propertyUnitList, mcfg.argAttr2, rep, mcfg);
        }
        ManagerTemplate<MountManager>.instance.NewSetComparePropertyField_normal(this.propertyUnitListnew, mcfg.argAttr2, rep, mcfg);
        this.ShowOrHideArrow(mcfg);
        this.starpoint.StarsPoints(rep, mcfg);
        this.UpRideCoin(rep, mcfg);
        this.UpRideMaterial(mcfg);
        this.nGrid.Reposition();
        this.nGridnew.Reposition();
    }

    /// <summary>
    /// Chooses what the next upgrade costs and which sprites show it. If either the bound or the
    /// regular gold cost is zero, the practice is free, and the first upCond item the player holds
    /// enough of is shown. Otherwise the order is: first affordable item, then bound gold if
    /// affordable, then gold if affordable, else the bound-gold price is shown anyway.
    /// </summary>
    private void UpRideMaterial(Config.Mountcfg cfg)
    {
        this.nUpLeft.text = "0";
        this.nSpiteGold.gameObject.SetActive(true);
        this.nSpiteMateial.gameObject.SetActive(false);
        this.nSpiteMateialnew.gameObject.SetActive(false);
        // Both indexes use TodayUpNum, which showInfoProperty clamps only against goldPerTime's
        // length.
        int bindcoinspite = cfg.bindGoldPerTime[this.TodayUpNum];
        int coinspite = cfg.goldPerTime[this.TodayUpNum];
        if (bindcoinspite == 0 || coinspite == 0)
        {
            this.nSpiteMateial.gameObject.SetActive(false);
            this.nSpiteBcoin.gameObject.SetActive(true);
            this.nSpiteCoin.gameObject.SetActive(false);
            this.nUpLeft.text = "[00ff00]本次免费[-]";
            int freeInfo = 0;
            for (int i = 0; i < cfg.upCond.Count; i++)
            {
                freeInfo = cfg.upCond[i].num;
                if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount(cfg.upCond[i].goodsId) >= freeInfo)
                {
                    this.nUpRight.text = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(cfg.upCond[i].goodsId).ToString();
                    this.nMaterial.spriteName = ManagerTemplate<ItemManager>.instance.GetGoodsSpriteName(cfg.upCond[i].goodsId);
                    this.nSpiteMateialnew.spriteName = ManagerTemplate<ItemManager>.instance.GetGoodsSpriteName(cfg.upCond[i].goodsId);
                    this.nSpiteMateial.gameObject.SetActive(true);
                    this.nSpiteMateialnew.gameObject.SetActive(true);
                    this.nSpiteBcoin.gameObject.SetActive(false);
                    this.nSpiteCoin.gameObject.SetActive(false);
                    this.nSpiteGold.gameObject.SetActive(false);
                    return;
                }
            }
        }
        else
        {
            int mtInfo = 0;
            for (int i = 0; i < cfg.upCond.Count; i++)
            {
                mtInfo = cfg.upCond[i].num;
                if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount(cfg.upCond[i].goodsId) >= mtInfo)
                {
                    this.nUpLeft.text = mtInfo.ToString();
                    this.nUpRight.text = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(cfg.upCond[i].goodsId).ToString();
                    this.nMaterial.spriteName = ManagerTemplate<ItemManager>.instance.GetGoodsSpriteName(cfg.upCond[i].goodsId);
                    this.nSpiteMateialnew.spriteName = ManagerTemplate<ItemManager>.instance.GetGoodsSpriteName(cfg.upCond[i].goodsId);
                    this.nSpiteMateial.gameObject.SetActive(true);
                    this.nSpiteMateialnew.gameObject.SetActive(true);
                    this.nSpiteBcoin.gameObject.SetActive(false);
                    this.nSpiteCoin.gameObject.SetActive(false);
                    this.nSpiteGold.gameObject.SetActive(false);
                    return;
                }
            }
            int indcoin = cfg.bindGoldPerTime[this.TodayUpNum];
            if (ManagerTemplate<PlayerManager>.instance.GetPlayerMoney("bind_gold") >= indcoin)
            {
                this.nUpLeft.text = indcoin.ToString();
                this.nSpiteMateial.gameObject.SetActive(false);
                this.nSpiteCoin.gameObject.SetActive(false);
                this.nSpiteBcoin.gameObject.SetActive(true);
                this.nSpiteMateialnew.gameObject.SetActive(false);
                this.nSpiteGold.gameObject.SetActive(true);
            }
            else
            {
                int coin = cfg.goldPerTime[this.TodayUpNum];
                if (ManagerTemplate<PlayerManager>.instance.GetPlayerMoney("gold") >= coin)
                {
                    this.nUpLeft.text = coin.ToString();
                    this.nSpiteMateial.gameObject.SetActive(false);
                    this.nSpiteBcoin.gameObject.SetActive(false);
                    this.nSpiteCoin.gameObject.SetActive(true);
                    this.nSpiteMateialnew.gameObject.SetActive(false);
                    this.nSpiteGold.gameObject.SetActive(true);
                }
                else
                {
                    this.nUpLeft.text = indcoin.ToString();
                    this.nSpiteMateial.gameObject.SetActive(false);
                    this.nSpiteCoin.gameObject.SetActive(false);
                    this.nSpiteBcoin.gameObject.SetActive(true);
                    this.nSpiteMateialnew.gameObject.SetActive(false);
                    this.nSpiteGold.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Sums the gold needed to fill the current bar: steps = ceil((progress - cur_progress) /
    /// goldProgress), each step priced from goldPerTime starting at TodayUpNum and staying at the
    /// last entry. E.g. progress 100, cur 30, goldProgress 20 gives 4 steps.
    /// </summary>
    private void UpRideCoin(MountGetResp rep, Config.Mountcfg cfg)
    {
        this.nUpRight.text = "0";
        int upNum = (int)Math.Ceiling((cfg.progress - rep.cur_progress) / (float)cfg.goldProgress);
        int allcoin = 0;
        int number = this.TodayUpNum;
        for (int i = 0; i < upNum; i++)
        {
            allcoin += cfg.goldPerTime[number];
            number++;
            if (number > cfg.goldPerTime.Count - 1)
            {
                number = cfg.goldPerTime.Count - 1;
            }
        }
        if (allcoin == 0)
        {
            this.nUpRight.text = "[00ff00]本次免费[-]";
        }
        else
        {
            this.nUpRight.text = allcoin.ToString();
        }
    }

    /// <summary>
    /// Re-runs only the cost display with the cfg stored by showInfoProperty, which must have run
    /// first.
    /// </summary>
    public void _RefreshCoins()
    {
        this.UpRideMaterial(this.infocfg);
    }

    /// <summary>
    /// Gates further upgrades on the soul: only the first reqPlayerLv entry is checked. When star
    /// and point match it and the soul is missing or below its required level, the soul view
    /// replaces the upgrade view and shows the next mount's image. Otherwise the upgrade view is
    /// restored.
    /// </summary>
    private void MountSoulShow(Config.Mountcfg _cfg, MountGetResp _resp)
    {
        if (_cfg.reqPlayerLv.Count <= 0)
        {
            return;
        }
        if (_resp.star == _cfg.reqPlayerLv[0].star && _resp.point == _cfg.reqPlayerLv[0].point)
        {
            MountSoulData _msd = ManagerTemplate<MountManager>.instance.GetMountSoulRespByMountCfg(_cfg.reqPlayerLv[0].soulId);
            if (_msd == null || _msd.soul.level < _cfg.reqPlayerLv[0].lv)
            {
                ManagerTemplate<MountManager>.instance.ShowMountSoulId = _cfg.id;
                this.nLVupObj.SetActive(false);
                this.nSliderObj.SetActive(false);
                this.nPointObj.SetActive(false);
                this.nMountSoulObj.SetActive(true);
                Config.Mountcfg _nextMountCfg = ManagerTemplate<MountManager>.instance.GetMountCfg(_cfg.nextId);
                this.mountsoulImageLoader.SetAsset(_nextMountCfg.panelResourceId);
                this.nUnLockLvtxt.text = "继续升级需要兽魂等级：[ff0000]" + _cfg.reqPlayerLv[0].lv.ToString() + "级[-]";
                return;
            }
        }
        this.nLVupObj.SetActive(true);
        this.nSliderObj.SetActive(true);
        this.nPointObj.SetActive(true);
        this.nMountSoulObj.SetActive(false);
    }

    /// <summary>
    /// Prefers MountManager.ShowMount and falls back to the passed cfg when it is null. The left
    /// arrow shows when some cfg lists this one as its next id. The right arrow shows when a next
    /// id exists.
    /// </summary>
    private void ShowOrHideArrow(Config.Mountcfg null_cfg)
    {
        Config.Mountcfg cfg = ManagerTemplate<MountManager>.instance.ShowMount;
        if (cfg == null)
        {
            cfg = null_cfg;
        }
        this.nMountNameSp.spriteName = cfg.paintResourceId;
        Config.Mountcfg lastCfg = ManagerTemplate<MountManager>.instance.GetLastMountCfgByNextID(cfg.id);
        if (lastCfg == null)
        {
            this.nLeftArrowbt.gameObject.SetActive(false);
        }
        else
        {
            this.nLeftArrowbt.gameObject.SetActive(true);
        }
        if (cfg.nextId == 0)
        {
            this.nRightArrowbt.gameObject.SetActive(false);
        }
        else
        {
            this.nRightArrowbt.gameObject.SetActive(true);
        }
    }
}
