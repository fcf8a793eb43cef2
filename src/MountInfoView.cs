/*
 * Drives the mount training panel. It shows the selected mount's level, power and progress bar,
 * the cost of one train and of a one-key train, and sends train requests through the PureMVC
 * facade. RefreshView stores the config and asks for data via TRAIN_MOUNT_VIEW_UPDATE.
 * UpdateInfoData then fills the view, and UpdateTrainData takes each practice reply. OnEnable
 * starts two coroutines that poll shared fields: PlayFun animates the bar toward the summed reply
 * progress, and CreatEffect spawns one bet effect per critical value that Valueall queues.
 * UpdateMaterial caches the chosen material, which the click handlers read.
 */
using Config;
using NetProtocol;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PrireLin.Managers;
using PureMVC.Patterns;

public class MountInfoView : MonoBehaviour
{
    public UILabel txtMaxLV;            //已满级

    public GameObject lvUpView;         //培养相关过程view，满级时时隐藏

    public UILabel txtCurLevel;        //等级

    public UILabel txtCurLevel1;        //等级

    //Slider培养进度
    public UISlider sliderProgress;


    public UILabel txtProgress;         //进度

    //坐骑Icon展示
    public UITexture texMountView;
    public TextureAssetLoader texLoaderMountView;

    public UIButton btnTrain;   //培养按钮

    public UIButton btnOneKeyTrain; //一键培养按钮

    #region 培养材料信息
    #region 本次培养材料相关
    public UILabel txtCurMaterialCount;    //当前培养材料消耗数量

    public UISprite spCurMaterialView;    //当前培养材料Icon   

    #endregion

    #region 本次培养材料相关
    public UISprite spLock;     //当前坐骑锁定图标

    public UILabel txtLockTips;     //当前坐骑锁定提示

    public UILabel txtTimes;        //当前坐骑剩余培育次数
    #endregion

    //包含清单，本次使用材料和一键花费
    public GameObject objResInfo;

    //一键培养需要的材料
    public UILabel txtOneKeyMateCount;

    public UISprite spOneKeyMateView;
    #endregion

    //战力滚动数字
    public RollNumController numControlRoll;

    //当前选中坐骑配置信息
    private Mountsoulcfg curCfg;

    /// <summary>
    /// Data for the selected mount. RefreshView sets it to null, UpdateInfoData sets it, and both
    /// click handlers return early while it is null.
    /// </summary>
    private MountSoulData curSoulData;
    /// <summary>
    /// Daily train total including the VIP bonus. Only getRestTrainTimes writes it, so it stays 0
    /// until that first runs.
    /// </summary>
    private int MaxTime;
    /// <summary>
    /// 用于实现进度条动画时的进度记录（可能发生进度记录跳变）
    /// </summary>
    private Queue<int> progressQueue = new Queue<int>();

    /// 特殊数字组
    ////List用于收集各个特殊数字
    private List<GameObject> crisnumberObj = new List<GameObject>();
    //float计时器
    
    private float nTime = 1;

    //保存暂时没有做完的特殊组
    private List<int> crisgroup = new List<int>();
    //为了计算重复的时间间隔
    private bool clockinfo = true;

    //培养进度条Effect
    public GameObject sliderEffect;

    //投币效果预置数据
    public GameObject betEffect;


    /// <summary>
    /// Latest practice reply. When it is set, GetCurSoulProgress prefers its cur_progress over the
    /// soul's xp.
    /// </summary>
    private MountSoulPracticeResp curSoulPracticeResp;
    /// <summary>
    /// Level from the last reply or from a reset. A higher resp.lv in UpdateTrainData means the bar
    /// passed a level.
    /// </summary>
    private int lastPracticeLv;

    /// <summary>
    /// Progress PlayFun has already animated, compared each frame with the total from Vaulv_2.
    /// </summary>
    private int curValue = 0;
    /// <summary>
    /// UpdateTrainData sets this false and PlayFun sets it true once it starts stepping. Vaulv_2
    /// and Valueall only add the reply's entries while it is false.
    /// </summary>
    private bool isFinishEffect = false;

    public MountPropertyView mountPropertyView;

    /// <summary>
    /// Running total built by Vaulv_2 from every reply's progress_cris entries; it is only ever
    /// added to.
    /// </summary>
    private int processinfo = 0; //进度条变化的判断值
    /// <summary>
    /// Value shown on the bar within the current level, from 0 up to curCfg.progress. PlayFun wraps
    /// it by subtracting curCfg.progress.
    /// </summary>
    private int LastProcess;        //因为数据的变化而没有及时记录的进度数据

    #region 
    //当前材料相关
    private int useGoodsID;

    private int useGoodsCount;

    /// <summary>
    /// Set by UpdateMaterial from GetUseMaterialGoods. CheckRequireMaterial reads it.
    /// </summary>
    private bool isGoodsEnough;


    //一键云霄需要的材料数量
    private int valOneKeyMateCount;

    //滚动数字最后记录值
    private int lastRollPower = -1;

    #endregion


    /// <summary>
    /// Hooks both buttons through UIEventListener; the handlers rely on UpdateMaterial having
    /// cached the material first.
    /// </summary>
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnTrain).onClick = OnClickTrain;
        Pool.GetComponent<UIEventListener>(btnOneKeyTrain).onClick = OnClickOneKeyTrain;
    }

    #region 处理OnClick事件
    /// <summary>
    /// Sends a train request with type 1. It stops when no trains are left today. It also stops
    /// when the material is 299993 but valOneKeyMateCount exceeds gold, because UpdateMaterial
    /// prices the one-key cost with 299992 in that case.
    /// </summary>
    void OnClickOneKeyTrain(GameObject go)
    {
        if (curSoulData == null)
            return;

        if (CheckTrainCount())   //次数不足！
            return;
        if (useGoodsID == 299993 && valOneKeyMateCount > PlayerManager.me.gold)
        {
            ShowChargePanel();
            return;
        }
        //根据这两个选项确定 一键培养使用的材料
        if (useGoodsID != 299993 && useGoodsID != 299992)
        {
            // Only item materials reach the isGoodsEnough check; the two currency IDs skip it.
            if (CheckRequireMaterial())
                return;
        }

        // The tuple is (mount id, material id, type). MountTrainCommand handles it under the
        // TRAIN_MOUNT type and passes it to MountTrainProxy.TrainMount.
        PureMVC.Patterns.Facade.Instance.SendNotification(MountTrainCommand.NAME, Tuple<int, int, int>.Create(curCfg.id, useGoodsID, 1), MountNotes.TRAIN_MOUNT);
    }

    //培养材料，要点击后才能弹出，因为培养继续本身就是扣钱
    void OnClickTrain(GameObject go)
    {
        if (curSoulData == null)
            return;

        //检查培养时候 相关材料是否足够
        if (useGoodsID == 299993 || useGoodsID == 299992)    //金益丹 ||  神玉
        {
            //检查次数
            if (CheckTrainCount())   //次数不足！
                return;
        }

        // A single train needs the cached material to be enough, whether it is a currency or an
        // item.
        if (CheckRequireMaterial())   //需要将对应的材料 加入进去
            return;

        // When GetGoldPrice is 0 for this round, the request carries 299993 instead of the shown
        // material. UpdateMaterial labels the same case as free.
        int realGoodID = useGoodsID;
        //判断是否免费
        if (GetGoldPrice() == 0)
        {
            realGoodID = 299993;
        }

        PureMVC.Patterns.Facade.Instance.SendNotification(MountTrainCommand.NAME, Tuple<int, int, int>.Create(curCfg.id, realGoodID, 0), MountNotes.TRAIN_MOUNT);
    }

    /// <summary>
    /// Returns true, after opening the charge panel, when the last UpdateMaterial found the
    /// material short; callers abort on true.
    /// </summary>
    bool CheckRequireMaterial()
    {
        if (!isGoodsEnough)
        {
            ShowChargePanel();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Shows tip 232 and opens the charge panel, passing the mount panel prefab path in CloseParam.
    /// </summary>
    void ShowChargePanel()
    {
        TipsManager.ShowTip(232);
        //没钱让打开充值界面
        CloseParam param = new CloseParam();
        param.name = "UI/Prefab/Mount/MountPanel";
        JumpChargePanel.Show(param);
    }

    /// <summary>
    /// Returns true when no trains are left today. The VIP-adjusted total is only checked once the
    /// base practiceTimes is reached. For example, with practiceTimes 10, a VIP bonus of 5 and 15
    /// trains done, the rest is 0, so it blocks and shows either tip 1161 or the VIP panel,
    /// depending on the vip test.
    /// </summary>
    bool CheckTrainCount()
    {
        if (curSoulData.soul.today_practice_times >= curCfg.practiceTimes)  //调理次数达到上限了
        {
            int restCount = getRestTrainTimes();
            if (restCount <= 0)
            {
                if (PlayerManager.me.vip >= 10 && PlayerManager.me.vip != 98)
                {
                    TipsManager.ShowTip(1161);
                }
                else
                {
                    CloseParam param = new CloseParam();
                    param.name = "UI/Prefab/Mount/MountPanel";
                    JumpVIPPanel.Show("提升VIP等级可以增加坐骑升级次数", param);
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Base count plus the VIP privilege value; also stores the total in MaxTime, which
    /// UpdateMaterial uses to hide the count.
    /// </summary>
    private int getRestTrainTimes()
    {
        int restCount = curCfg.practiceTimes;
        //获取VIP特权
        string addCount = ManagerTemplate<VipManager>.instance.GetVipPrivilege(PlayerManager.me.vip, (int)PrivilegyKey.MOUNT_PRACTICE_TIMES);
        if (addCount != null)
        {
            // A null privilege adds nothing; otherwise the string is parsed with int.Parse and
            // added to the base.
            restCount += int.Parse(addCount);
        }
        MaxTime = restCount;
        // The result can be zero or below once today's count reaches the total. CheckTrainCount
        // treats <= 0 as none left, and UpdateMaterial displays it as is.
        return (restCount - curSoulData.soul.today_practice_times);
    }

    #endregion

    //首次加载相关数据，赋值Icon等
    public void RefreshView(Mountsoulcfg cfg)
    {
        // Clearing both fields makes GetCurSoulProgress return 0 and makes the next UpdateInfoData
        // a reset.
        curSoulData = null;
        curSoulPracticeResp = null;
        txtTimes.text = string.Empty;
        curCfg = cfg;
        bool isMountOpen = ManagerTemplate<MountManager>.instance.IsMountSoulOpen(curCfg.id);

        // A locked mount shows as a black texture with the lock icon and tip, and the cost block
        // hidden.
        texMountView.color = isMountOpen ? Color.white : Color.black;
        spLock.gameObject.SetActive(!isMountOpen);
        txtLockTips.gameObject.SetActive(!isMountOpen);
        objResInfo.gameObject.SetActive(isMountOpen);

        texLoaderMountView.SetAsset(cfg.panelResourceId);
        // MountTrainMediator answers this by loading the mount's data and passing it through
        // TrainPageView to UpdateInfoData.
        PureMVC.Patterns.Facade.Instance.SendNotification(MountNotes.TRAIN_MOUNT_VIEW_UPDATE, curCfg.id);
    }

    /// <summary>
    /// UI数据培训基础
    /// </summary>
    /// <param name="resp"></param>
    public void UpdateTrainData(MountSoulPracticeResp resp)
    {
        isFinishEffect = false;
        curSoulPracticeResp = resp;
        // A level-up queues the full bar first and then the new value. For example, with progress
        // 100 and a reply going from level 3 to 4 with cur_progress 20, it queues 100 then 20.
        if (resp.lv > lastPracticeLv)
        {
            progressQueue.Enqueue(curCfg.progress);    //进度条要先到头
            progressQueue.Enqueue(resp.cur_progress);  //再从头开始滚动
        }
        else
        {
            progressQueue.Enqueue(resp.cur_progress);
        }
        lastPracticeLv = resp.lv;

        // Keeps the cached count and xp in step with the reply, so getRestTrainTimes and the
        // material pricing use the new count before UpdateInfoData runs again.
        if (curSoulData != null)
        {
            curSoulData.soul.today_practice_times = resp.today_practice_times;
            curSoulData.soul.xp = resp.cur_progress;
        }
        UpdateMaterial();
        // Runs while isFinishEffect is still false, so this reply's critical values are queued
        // once.
        Valueall();
    }

    /// <summary>
    /// Rebuilds the effect state each time the panel shows. It stops the coroutines, destroys
    /// leftover bet effect clones, resets both lists and restarts PlayFun and CreatEffect.
    /// </summary>
    private void OnEnable()
    {

        UpdateMaterial();
        // Stopping first keeps an earlier PlayFun or CreatEffect from running alongside the new
        // ones.
        StopAllCoroutines();
        for (int i = 0; i < crisnumberObj.Count; i++)
        {
            GameObject.Destroy(crisnumberObj[i]);
        }
        crisgroup = new List<int>();
        crisnumberObj = new List<GameObject>();
        sliderEffect.SetActive(false);
        StartCoroutine(PlayFun());
        StartCoroutine(CreatEffect());

    }

    ///<summary>
    ///修改 Valueall()  为读取进度条数值
    ///</summary>

    private int Vaulv_2()
    {
        // Each call while isFinishEffect is false adds every progress_cris progress of the current
        // reply to processinfo. It returns the running total.
        if (curSoulPracticeResp != null && !isFinishEffect)
        {
            for (int i = 0; i < curSoulPracticeResp.progress_cris.Length; i++)
            {
                processinfo += curSoulPracticeResp.progress_cris[i].progress;
            }
        }
        return processinfo;

    }

    /// <summary>
    /// 进度条动画事件
    /// </summary>

    private IEnumerator PlayFun()
    {
         // Polls every frame. While the total exceeds curValue, each frame adds ceil(gap ×
         // deltaTime / nTime) to curValue and LastProcess, so the gap closes in about nTime
         // seconds. For example, a gap of 60 with nTime 1 and 0.02 s frames gives steps of
         // ceil(1.2) = 2.
         while (true)
         {
             int allvalue = Vaulv_2();
             // A total below curValue restarts the animation base at 0; a total of 0 leaves
             // curValue as it is.
             if (allvalue < curValue && allvalue != 0)
             {
                 curValue = 0;
             }
             float betweenValue = allvalue - curValue;
             while (allvalue > curValue && curSoulPracticeResp != null)
             {
                 isFinishEffect = true;
                 if (betweenValue < 0)
                 {
                     betweenValue = 0;
                     LastProcess = 0;
                 }
                 curValue += (int)(Math.Ceiling(betweenValue * Time.deltaTime / nTime));
                 LastProcess += (int)(Math.Ceiling(betweenValue * Time.deltaTime / nTime));
                 sliderProgress.value = LastProcess / (float)curCfg.progress;
                 // Moves the effect along the bar, with x running from -305 at empty to 45 at
                 // full.
                 sliderEffect.transform.localPosition = new Vector3(-305f + 350f * sliderProgress.value, -208, 0);
                 txtProgress.text = LastProcess.ToString() + "/" + curCfg.progress.ToString();
                 // Wraps the shown value when it reaches a level's progress. For example, 95 + 8
                 // with progress 100 shows 3.
                 if (LastProcess >= curCfg.progress)
                 {
                     LastProcess -= curCfg.progress;
                     sliderProgress.value = LastProcess / (float)curCfg.progress;
                     txtProgress.text = LastProcess.ToString() + "/" + curCfg.progress.ToString();
                 }
                 // At the end the bar snaps to the reply's cur_progress, so rounded-up steps leave
                 // no drift.
                 if (curValue >= allvalue)
                 {
                     sliderEffect.SetActive(false);
                     curValue = allvalue;
                     LastProcess = curSoulPracticeResp.cur_progress;
                     sliderProgress.value = LastProcess / (float)curCfg.progress;
                     sliderEffect.transform.localPosition = new Vector3(-305f + 350f * sliderProgress.value, -208, 0);
                     sliderEffect.SetActive(false);
                     txtProgress.text = LastProcess.ToString() + "/" + curCfg.progress.ToString();
                     break;
                 }
                 yield return 0;
             }
             yield return 0;
         }
    }

    ///<summary>
    ///为每一个进度条数组生成的特殊数据
    ///</summary>

    private void Valueall()
    {
        // Queues each critical value above 100 from the reply for CreatEffect and turns on the
        // slider effect.
        if (curSoulPracticeResp != null && !isFinishEffect)
        {
            for (int i = 0; i < curSoulPracticeResp.progress_cris.Length; i++)
            {
                int provalue = curSoulPracticeResp.progress_cris[i].critical;
                if (provalue > 100)
                {
                    crisgroup.Add(provalue);
                    sliderEffect.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Takes one queued critical value per pass and clones betEffect under the same parent with the
    /// same position and scale.
    /// </summary>
    private IEnumerator CreatEffect()
    {
        int count = 0;
        while (true)
        {
            if (LoopChecker.CheckBreaker("NewRideProperty.CreatEffect"))
                break;
            if (crisgroup.Count > 0)
            {
                // The batch size is read once. clockinfo stays false until the queue empties, so
                // values added mid-batch don't change the spacing.
                if (clockinfo == true)
                {
                    count = crisgroup.Count;
                }
                clockinfo = false;
                // Splits each value into its hundreds and the tens digit of its last two digits.
                // For example, 250 gives 2 and 5, which go to SetInfo with the batch size.
                int numbervalue1 = crisgroup[0] / 100;
                int numbervalue = crisgroup[0] % 100;
                int x = numbervalue / 10;
                GameObject cobj = (GameObject)GameObject.Instantiate(betEffect);
                cobj.transform.parent = betEffect.transform.parent;
                cobj.transform.localPosition = betEffect.transform.localPosition;
                cobj.transform.localScale = betEffect.transform.localScale;
                cobj.SetActive(true);
                cobj.GetComponent<RideEffectControl>().SetInfo(numbervalue1, x, count);
                crisnumberObj.Add(cobj);
                crisgroup.RemoveAt(0);
                // The wait is 1.5 s divided by the batch size, but at least 0.3 s. For example, 3
                // values wait 0.5 s each and 10 values wait 0.3 s each.
                float timezs = 1.5f / count > 0.3f ? 1.5f / count : 0.3f;
                yield return new WaitForSeconds(timezs);
            }
            else
            {
                clockinfo = true;
            }
            yield return 0;
        }
    }
    
    /// <summary>
    /// 英灵界面关闭刷新
    /// </summary>
    private void OnDisable()
    {
        // Redraws from curSoulData, which sets the bar to its final value and hides the slider
        // effect.
        UpdateInfoData(curSoulData);
    }

     /// <summary>
     /// Drops queued critical values and progress steps so they don't play for another mount.
     /// </summary>
     private void CleanEffect()
     {
         crisgroup.Clear();
         progressQueue.Clear();
     }
     /// <summary>
     /// isReset is true for the first data or a different mount_id. Only then are the effects
     /// cleared and LastProcess and lastPracticeLv reseeded, so repeated updates for the same mount
     /// keep the running animation.
     /// </summary>
     public void UpdateInfoData(MountSoulData soulData)
     {
         bool isReset = (curSoulData == null || curSoulData.soul.mount_id != soulData.soul.mount_id);
     
         if (isReset)
         {
             CleanEffect();
         }
         curSoulData = soulData;
         // Null data draws an empty level-0 state, with the bar at 0 and the effect at the left
         // end.
         if (soulData == null)
         {
             sliderEffect.SetActive(false);
         
             sliderProgress.value = 0;
             txtProgress.text = string.Empty;
             sliderEffect.transform.localPosition = new Vector3(-305, -208, 0);
             txtCurLevel.text = "0级";
             txtCurLevel1.text = "0级";
             numControlRoll.RollNumStyle2(0);
             //等级和品阶不满的时候显示培养相关过程
             lvUpView.gameObject.SetActive(true);
             txtMaxLV.gameObject.SetActive(false);
             UpdatePropertyList();
             return;
         }
         curSoulData = soulData;
         txtCurLevel.text = soulData.soul.level + "级";
         txtCurLevel1.text = soulData.soul.level + "级";
         //更新战力数值
         if (lastRollPower != soulData.soul.power)
         {
             // Rolls only when the power differs from the last rolled value. lastRollPower starts
             // at -1, so the first value rolls.
             lastRollPower = soulData.soul.power;
             numControlRoll.RollNumStyle2(soulData.soul.power);
         }
         // Reseeding here makes PlayFun continue from the new mount's progress and level.
         if (isReset )
         {
             LastProcess = GetCurSoulProgress();
             lastPracticeLv = soulData.soul.level;
         }
         sliderEffect.SetActive(false);
     
         // The bar fraction is the progress divided by curCfg.progress. For example, 30 of 120
         // gives 0.25.
         sliderProgress.value = GetCurSoulProgress() / (float)curCfg.progress;
         sliderEffect.transform.localPosition = new Vector3(-305f + 350f * sliderProgress.value, -208, 0);
         txtProgress.text = GetCurSoulProgress().ToString() + "/" + curCfg.progress.ToString();
     
         UpdateMaterial();
     
         UpdatePropertyList();
     
         //等级和品阶满了的时候隐藏相关
         if (curSoulData.soul.level == curCfg.maxLevel)
         {
             // At maxLevel the training block is swapped for the max-level label.
             lvUpView.gameObject.SetActive(false);
             txtMaxLV.gameObject.SetActive(true);
         }
         else
         {
             lvUpView.gameObject.SetActive(true);
             txtMaxLV.gameObject.SetActive(false);
         }
     }

    //更新属性列表
    private void UpdatePropertyList()
    {
        mountPropertyView.RefreshView(curSoulData);
    }

    //更新培训材料 并刷新UI
    public void UpdateMaterial()
    {
        // Needs both config and data. OnEnable calls this before either may be set.
        if (curCfg == null)
            return;
        if (curSoulData == null)
            return;

        // A total at or above 20000 hides the count. MaxTime here comes from an earlier
        // getRestTrainTimes call, because only the else branch refreshes it.
        if (MaxTime >= 20000)
        {
            txtTimes.text = string.Empty;
        }
        else
        {
            //可用次数
            txtTimes.text = "[ffdf9c]" + OTManager.instance.GetOT("train_soul_times", "[-][1fff00]" + getRestTrainTimes().ToString());
        }

        //获取当前坐骑调理需要的材料 ,当材料不够时候，显示 神玉 或者 钻石 

        Tuple<int, int, bool> goodsInfo = GetUseMaterialGoods();
        useGoodsID = goodsInfo.Item1;
        useGoodsCount = goodsInfo.Item2;
        isGoodsEnough = goodsInfo.Item3;


        //获取材料数量
        //数量又购买时候获取， 图片通过材料ID设置

        //先设置相应的图片问题
        UpdateIconView(spCurMaterialView, goodsInfo);

        //设置对应的数量 相应需求数量
        int curCount = GetMaterialCount(useGoodsID);
        // The cost shows as free when the cached count is 0 or this round's bind-gold price is 0.
        if (goodsInfo.Item2 == 0||GetGoldPrice()==0)
        {
            txtCurMaterialCount.text = "[00ff00]本次免费";
        }
        else
        {
            txtCurMaterialCount.text = goodsInfo.Item2.ToString();
        }

        //一键花费 图片显示
        goodsInfo.Item1 = (goodsInfo.Item1 == 299993 ? 299992 : goodsInfo.Item1);//绑定金元宝换元宝，其它的用这个判断
        // For a 299993 single train, the one-key icon and cost use 299992, so the two rows can
        // differ.
        UpdateIconView(spOneKeyMateView, goodsInfo);

        // OnClickOneKeyTrain compares this with gold.
        valOneKeyMateCount = getOnekeyMateCount(goodsInfo);

        txtOneKeyMateCount.text = valOneKeyMateCount.ToString();

    }
    //获取培养一次需要的金元宝价格
    private int GetGoldPrice()
    {
        // Reads today's count from MountManager, not curSoulData. The index is clamped to the last
        // table entry, so 7 trains done with a 5-entry table uses entry 4.
        MountSoulData data = ManagerTemplate<MountManager>.instance.GetMountSoulRespByMountCfg(curCfg.id);
        int clickCount = Math.Min(data.soul.today_practice_times, curCfg.bindGoldPerTime.Count - 1);
        return curCfg.bindGoldPerTime[clickCount];
    }

    //传入不同的材料Id，返回不同的图片Icon
    void UpdateIconView(UISprite icon, Tuple<int, int, bool> data)
    {
        // The two currency IDs use fixed sprites in one atlas; any other ID uses the item atlas
        // and its goods config icon.
        if (data.Item1 == 299993)
        {
            string url = "UI/Atlas/NewAtlasPack/NewAtlas_1";
            icon.atlas = Resources.Load(url, typeof(UIAtlas)) as UIAtlas;
            icon.spriteName = "GG_BT_03";
        }
        else if (data.Item1 == 299992)
        {
            string url = "UI/Atlas/NewAtlasPack/NewAtlas_1";
            icon.atlas = Resources.Load(url, typeof(UIAtlas)) as UIAtlas;
            icon.spriteName = "GG_BT_02";
        }
        else
        {
            icon.atlas = Resources.Load(ResConfig.ITEM_ATLAS, typeof(UIAtlas)) as UIAtlas;
            icon.spriteName = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(data.Item1).icon;
        }
    }


    private int GetCurSoulProgress()
    {
        // Prefers the latest reply's cur_progress, then the soul's xp, and returns 0 when neither
        // is set.
        if (curSoulPracticeResp == null && curSoulData == null)
        {
            return 0;
        }
        return (curSoulPracticeResp != null) ? curSoulPracticeResp.cur_progress : curSoulData.soul.xp;
    }

    /// <summary>
    /// For the currencies, returns the summed price of the rounds needed to fill the bar. For
    /// example, progress 100, current 30 and bindGoldProgress 20 give ceil(3.5) = 4 rounds, priced
    /// from today's count onward. For items it returns the owned count.
    /// </summary>
    private int getOnekeyMateCount(Tuple<int, int, bool> data)
    {
        //进度由当前进度条达到100%需要的次数，根据材料不同的领悟进度计算
        int curPoint = GetCurSoulProgress();       //当前进度值
        int otherPoint = curCfg.progress - curPoint;    //相差进度值
        int goodsUse = 0;
        int needMate = 0;

        //特殊情况 绑定金元宝
        if (data.Item1 == 299993)      //绑定金元宝
        {
            // Float division before Ceil gives the exact number of rounds still needed.
            goodsUse = (int)Mathf.Ceil((float)otherPoint / curCfg.bindGoldProgress);
            // Sums goodsUse prices, starting at today's round and reusing the
            // last price beyond the table.
            for (int index = curSoulData.soul.today_practice_times; index < curSoulData.soul.today_practice_times +goodsUse; index++)
            {
                needMate += (curCfg.bindGoldPerTime.Count <= index ? curCfg.bindGoldPerTime[curCfg.bindGoldPerTime.Count - 1] : curCfg.bindGoldPerTime[index]);
            }
        }
        else if (data.Item1 == 299992)     //元宝
        {
            // Same as the bind-gold branch, using goldProgress and the goldPerTime table.
            goodsUse = (int)Mathf.Ceil((float)otherPoint / curCfg.goldProgress);
            for (int index = curSoulData.soul.today_practice_times; index < curSoulData.soul.today_practice_times + goodsUse; index++)
            {
                needMate += (curCfg.goldPerTime.Count <= index ? curCfg.goldPerTime[curCfg.goldPerTime.Count - 1] : curCfg.goldPerTime[index]);
            }
        }
        else
        {
            // For item materials, this is how many the player owns, not a cost.
            needMate = GetMaterialCount(data.Item1);
        }
        return needMate;
    }

    /// <summary>
    /// Maps the two currency IDs to the player's bind_gold and gold; any other ID is counted in the
    /// bag via ItemManager.
    /// </summary>
    private int GetMaterialCount(int goodsId)
    {
        int curCount = 0;
        if (goodsId == 299993)       //绑定金元宝
        {
            curCount = PlayerManager.me.bind_gold;
        }
        else if (goodsId == 299992)    //元宝
        {
            curCount = PlayerManager.me.gold;
        }
        else
        {
            curCount = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(goodsId);
        }
        return curCount;
    }

    /// <summary>
    /// 返回使用材料的信息
    /// </summary>
    /// <returns>材料ID，材料需求数量，相应信息是否足够</returns>
    private Tuple<int, int, bool> GetUseMaterialGoods()
    {
        //获取坐骑配置的对应材料信息
        List<GoodsList> goodsNeedList = curCfg.upCond;

        int goodsID = 0;           //材料最终使用ID
        int goodsCount = 0;         //材料使用数量

        bool isGoodsEnough = false;  //材料是否足够标志


        // The first upCond entry the player has enough of wins, in config order.
        foreach (GoodsList have in goodsNeedList)
        {
            //获取当前需求的数量
            int curNumber = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(have.goodsId);
            if (curNumber >= have.num)
            {
                goodsID = have.goodsId;
                goodsCount = have.num;
                isGoodsEnough = true;
                break;
            }
        }

        //如果就一种则取最小，金益丹1000，绑元100，则返回金益丹，数量为100
        //如果金益丹10000，绑元1000000,则返回金元宝，数量10000

        int bindNeedMate = 0;              //绑定金元宝，一个是否，一个是否免费
        int goldNeedMate = 0;              //元宝
        //代表没有一个材料需求足够(判断移动一次需要的钱是否足够)
        if (goodsID == 0)
        {
            //首先判断元宝数量是否足够
            if (curSoulData.soul.today_practice_times >= curCfg.bindGoldPerTime.Count)
            {
                bindNeedMate = curCfg.bindGoldPerTime[curCfg.bindGoldPerTime.Count - 1];
            }
            else
            {
                bindNeedMate = curCfg.bindGoldPerTime[curSoulData.soul.today_practice_times];
            }

            if (curSoulData.soul.today_practice_times >= curCfg.goldPerTime.Count)
            {
                goldNeedMate = curCfg.goldPerTime[curCfg.goldPerTime.Count - 1];
            }
            else
            {
                goldNeedMate = curCfg.goldPerTime[curSoulData.soul.today_practice_times];
            }
            
            // Bind gold is preferred when it covers this round's price; gold is tried only after
            // it.
            if (PlayerManager.me.bind_gold >= bindNeedMate)
            {
                goodsID = 299993;               //绑定金元宝 
                goodsCount = bindNeedMate;
                isGoodsEnough = true;
            }
            else if (PlayerManager.me.gold >= goldNeedMate)
            {
                goodsID = 299992;               //元宝
                goodsCount = goldNeedMate;
                isGoodsEnough = true;
            }
        }

        //两个数量都不足够，应该至少显示金益丹
        if (goodsID == 0)
        {
            // When nothing is affordable, it returns 299993 and its price with isGoodsEnough
            // false, so the cost still shows and a click opens the charge panel.
            goodsID = 299993;
            goodsCount = bindNeedMate;
        }
        return Tuple<int, int, bool>.Create(goodsID, goodsCount, isGoodsEnough);
    }
}
