/*
 * Shows one entry of a UISkillStorage, selected by its slot index, and always reads the skill
 * through the storage, so a replaced skill appears on the next refresh. UpdateSlotContent draws
 * the icon, name, locked or learned state, level with suit bonus, total level, stars, equip mark
 * and exp bar. A click sends SKILL_SELECT_SLOT with this slot as the body. ExpAni runs a coroutine
 * that moves a second "fake" bar and labels toward a target level. Update hides the real bar while
 * the fake level is ahead of the real one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Config;
using PrireLin.Managers;
using PureMVC.Patterns;

public class UISkillSlot : MonoBehaviour {
    #region 中间部分
    public UISprite icon;
    public UILabel txtName;
    public UILabel txtStage;

    public int slot;//位置
    public UISkillStorage skillStorage;
    #endregion

    public UIToggle skillSelectToggle;

    public UIButton btnSkill;

    public UILabel txtLevel;
    public UILabel txtTotalLevel;
    public UISprite spEquipMark;

    #region 底部部分
    public UISlider sliderExp;
    public UILabel txtExp;
    public UIPlayTween tweenExp;
    #endregion

    #region 动画相关
    public UISlider fakesliderExp;
    public UILabel txtFakeLV;
    public UILabel txtFakeTotalLV;

    #endregion

    #region 技能槽状态
    public GameObject ActiveInfo;//激活信息
    public UILabel txtAcitveHint;
    public GameObject UnLearnMark;//为激活蒙版

    #endregion

    /// <summary>
    /// Null while the slot is not attached to a storage.
    /// </summary>
    protected GameSkill observedSkill {
        get {
            if (skillStorage != null)
                return skillStorage.GetSkill(slot);
            return null;
        }
    }
    public GameSkill skill {
        get { return observedSkill; }
    }
    /// <summary>
    /// Without a storage nothing is stored and the passed skill is returned.
    /// </summary>
    protected GameSkill Replace(GameSkill skill) {
        if (skillStorage != null)
        {
            return skillStorage.Replace(this.slot, skill);
        }
        return skill;
    }
    /// <summary>
    /// Snapshot taken by the last UpdateSlotContent and read by the animation coroutine.
    /// </summary>
    private GameSkill mSkill;
    public List<UIToggle> toggleStageList = new List<UIToggle>(); 
    /// <summary>
    /// Whole level currently shown by the fake bar; 0 means no animation has started since the last
    /// reset.
    /// </summary>
    private int fakelv = 0;

    void Start() {
        Pool.GetComponent<UIEventListener>(btnSkill).onClick = OnClickbtnSkill;
    }

    /// <summary>
    /// 技能界面消息
    /// </summary>
    /// <param name="go"></param>
    void OnClickbtnSkill(GameObject go) {
        GameSkill skillinfo = observedSkill;
        if (skillinfo != null)
        {
            //发送技能信息到技能详细界面
            Facade.Instance.SendNotification("SKILL_SELECT_SLOT", this);
        }
    }

    /// <summary>
    /// Only tweens under the exp tween's object that share its tween group are rewound and
    /// disabled.
    /// </summary>
    public void StopAllTween() {
        //停止所有tween
        UITweener[] taglist = tweenExp.gameObject.GetComponentsInChildren<UITweener>();
        for (int i = 0; i < taglist.Length; i++) {
            if (taglist[i].tweenGroup == tweenExp.tweenGroup) {
                taglist[i].ResetToBeginning();
                taglist[i].enabled = false;
            }
        }
    }

    /// <summary>
    /// 计算技能进度条信息
    /// </summary>
    /// <returns></returns>
    private string CalMaxLVString(GameSkill skill) {
        string showMaxLVString = string.Empty;

        int maxSkillLv = SkillManager.instance.CalSkillMaxLV(skill.skillcfg.id);
        int nowMaxSkillLv = skill.skillcfg.stage * 10;
        if (nowMaxSkillLv < maxSkillLv)//如果累计等级小于可以达到的最大等级
        {
            showMaxLVString = "/" + nowMaxSkillLv.ToString();
        }
        else
        {   
            showMaxLVString = "/" + maxSkillLv.ToString();
        }
        return showMaxLVString;
    }

    /// <summary>
    /// 计算技能星级
    /// </summary>
    /// <param name="skill"></param>
    /// <returns>技能星级</returns>
    private int CalSkillStar(GameSkill skill) {
        int star = 0;
        star = skill.skillcfg.stage - 1;
        return star;
    }

    /// <summary>
    /// 刷新技能界面
    /// </summary>
    public void UpdateSlotContent() {
        GameSkill skillinfo = observedSkill;
        #region 更新小动画状态
        // Clears any running level-up animation first so the fake labels and tweens do not keep
        // the old state.
        ResetUpLVEffect();
        txtLevel.alpha = 1;
        txtTotalLevel.alpha = 1;
        #endregion

        mSkill = skillinfo;
        if (mSkill != null)
        {
            if (icon != null)
            {
                icon.spriteName = mSkill.skillcfg.icon.ToString();
            }

            if (txtName != null)
            {
                txtName.text = "[b][ffff00]" + mSkill.skillcfg.name;
            }

            txtAcitveHint.gameObject.SetActive(false);
           
            // A skill that is not yet learned shows the lock mask. The activation hint text is
            // filled only when the current upgrade row's operation is "activate".
            if (mSkill.mskillinfo.status == (byte)NewSkillStudyDialog.SkillStatus.UNKNOW)//尚未习得技能
            {
                //为激活
                ActiveInfo.SetActive(false);
                UnLearnMark.gameObject.SetActive(true);

                if (mSkill.skillupcfg != null && mSkill.skillupcfg.opeartion.opear == "activate")
                {
                    //提示激活提示信息
                    txtAcitveHint.text = OTManager.instance.GetOT("SKILL_ACTIVE_HINT", new string[] { mSkill.requireLV.ToString() });                
                }

                //技能槽装备技能标志
                if (spEquipMark != null)
                {
                    spEquipMark.gameObject.SetActive(false);
                }
            }
            else if (mSkill.mskillinfo.status == (byte)NewSkillStudyDialog.SkillStatus.LEARNED)//已习得技能
            {
                //已激活
                ActiveInfo.SetActive(true);
                UnLearnMark.gameObject.SetActive(false);

                txtAcitveHint.gameObject.SetActive(false);

                if (txtLevel != null)
                {
                    // Sums the level bonuses that active suits give this skill, the same way
                    // GameSkill.UpdateSuitInfo does.
                    int suit_level_add = 0;
                    List<CfgEquipSuitData> activesuitlist = SkillManager.instance.GetActiveSuitSkillInfo();

                    if (activesuitlist != null) {
                        for (int i = 0; i < activesuitlist.Count; i++) {
                            if (activesuitlist[i].skillLv != null) {
                                for (int j = 0; j < activesuitlist[i].skillLv.Count; j++)
                                {
                                    if (activesuitlist[i].skillLv[j].skillId == mSkill.skillcfg.id)
                                    {
                                        suit_level_add += activesuitlist[i].skillLv[j].val;
                                    }
                                }
                            }
                        }                    
                    }
                    if (suit_level_add > 0)
                    {
                        txtLevel.text = "LV" + mSkill.skillcfg.level.ToString() + "[f948ff](+" + suit_level_add + ")[-]";
                    }
                    else {
                        txtLevel.text = "LV" + mSkill.skillcfg.level.ToString();
                    }
                }

                #region 技能星级第几等级
                if (txtTotalLevel != null)
                {
                    if (mSkill.mskillinfo.skill_level != 0)
                    {
                        txtTotalLevel.gameObject.SetActive(true);
                        // Level counted across stages, for example stage 3 level 4 gives 24.
                        int totalLevel = mSkill.mskillinfo.skill_level + (mSkill.mskillinfo.skill_stage - 1) * 10;
                        txtTotalLevel.text = totalLevel.ToString() + (this.CalMaxLVString(mSkill));
                    }
                    else {
                        txtTotalLevel.gameObject.SetActive(false);
                    }
                }
                #endregion


                #region 技能星级第几星
                if (toggleStageList.Count > 0)
                {
                    // Only switches on the first stage − 1 toggles and does not switch off the
                    // rest. The list must hold at least that many entries.
                    int skillstar = this.CalSkillStar(mSkill);
                    for (int i = 0; i < skillstar; i++)
                    {
                        toggleStageList[i].value = true;
                    }
                }
                #endregion

                //技能是否装备选中装备标志
                if (spEquipMark != null) {
                    if (SkillManager.instance.isSkillEquip(mSkill))
                    {
                        spEquipMark.gameObject.SetActive(true);
                    }
                    else {
                        spEquipMark.gameObject.SetActive(false);
                    }
                }

                //进度条
                if (sliderExp != null)
                {
                    if (mSkill.nextskillupcfg != null)//有下一个等级，可以显示精度条
                    {
                        if (mSkill.nextskillupcfg.opeartion.opear == "uplevel")
                        {
                            // Fraction of the exp needed for the next level, for example 30 of 120
                            // gives 0.25.
                            float percentvalue = mSkill.mskillinfo.skill_exp / (float)mSkill.nextskillrequireEXP;
                            sliderExp.value = percentvalue;
                            txtExp.text = mSkill.mskillinfo.skill_exp.ToString() + "/" + mSkill.nextskillrequireEXP.ToString();
                        }
                        else
                        {
                            //满级，不显示进度条
                            txtExp.text = string.Empty;
                            sliderExp.value = 1;
                        }
                    }
                    else
                    {
                        //满级，不显示进度条
                        txtExp.text = string.Empty;
                        sliderExp.value = 1;
                    }
                }
            }
        }
    }
    #region 升级特效
    public void ExpAni(float targetvalue,string resultEXP) {
        // Stops any earlier animation so only one coroutine drives the fake bar.
        StopAllCoroutines();
        txtExp.text = resultEXP;
        StartCoroutine(StopforEffectAdd(targetvalue));
    }

    public void ResetUpLVEffect() {
        StopAllCoroutines();
        fakelv = 0;
        StopAllTween();
    }
    /// <summary>
    /// Works in "level plus bar fraction" units: level 4 with the bar at 0.5 is 4.5, and
    /// targetvalue uses the same units. Each frame moves 0.02 toward the target. The loop stops on
    /// reaching the target or on passing 10.
    /// </summary>
    IEnumerator StopforEffectAdd(float targetvalue) {
        // The first call seeds from the real level and bar. Later calls continue from the fake
        // level that is still shown.
        if (fakelv == 0) {
            fakelv = mSkill.mskillinfo.skill_level;
            fakesliderExp.value = sliderExp.value;
        }

        float temp = 0f;
        if (fakelv >= 10)
        {
            temp = 10f;
        }
        else {
            temp = fakesliderExp.value + fakelv;
        }


        int value = 1;
        if (targetvalue <= temp) {
            value = -1;
        }

        while (true) {
            yield return 0;
            temp += 0.02f * value;            
            fakelv = (int)temp;
            // Takes the fractional part through hundredths: 4.56 gives 456 % 100 = 56, which shows
            // as 0.56.
            fakesliderExp.value = ((int)(temp * 100) % 100) * 0.01f;
            txtFakeLV.text = "LV" + fakelv.ToString();
            txtFakeTotalLV.text = (fakelv + (mSkill.mskillinfo.skill_stage - 1) * 10).ToString() + (this.CalMaxLVString(mSkill));

            // Multiplying both sides by the direction makes one test work both ways; when moving
            // down it means temp <= targetvalue.
            if(temp*value>=targetvalue*value)
                break;

            if (temp > 10)
                break;
        }
        if (fakelv >= 10) {
            fakesliderExp.value = 1f;//满了
        }
    }

    /// <summary>
    /// While the fake level is above the real level, the real bar is hidden so the fake one shows.
    /// Once the fake level reaches 10, the real bar shows only if the real level is 9.
    /// </summary>
    void Update() {
        GameSkill skillinfo = observedSkill;
        if (skillinfo != null)
        {
            if (this.skill != null)
            {
                if (fakelv < 10)
                {
                    int rank = fakelv - this.skill.mskillinfo.skill_level;
                    if (rank > 0)
                    {
                        this.sliderExp.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.sliderExp.gameObject.SetActive(true);
                    }
                }
                else if (this.skill.mskillinfo.skill_level == 9)
                {
                    this.sliderExp.gameObject.SetActive(true);
                }
                else
                {
                    this.sliderExp.gameObject.SetActive(false);
                }
            }
        }
    }
    #endregion
}
