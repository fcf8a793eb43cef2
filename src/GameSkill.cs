/*
 * Wraps one server skill record (id, stage, level, status, exp, position) and resolves the config
 * rows behind it through SkillManager. It looks up the current row, the next row and the stage 1
 * level 1 base row, plus the current and next upgrade rows. Each is cached in its field once a
 * lookup returns non-null and is not cleared here, so a cached row keeps matching the stage and
 * level it was first read for. Description strings start from the base row's text and replace each
 * #n placeholder with the matching descValue divided by 100. A delta to a comparison row and any
 * bonus from active equipment suits are appended as NGUI color markup. Required player level and
 * exp for the next upgrade are read from the upgrade rows' condition lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Config;
using PrireLin.Managers;

[Serializable]
public class GameSkill  {
    public byte slot;
    public NetProtocol.SkillInfo mskillinfo;
    private Skillcfg mbaseskillcfg = null;
    private Skillcfg mskillcfg = null;
    private Skillcfg mnextskillcfg = null;
    private Skillupcfg mskillupcfg = null;
    private Skillupcfg mnextskillupcfg = null;
    private int mRequireLV = 0;
    private int mNextRequireLV = 0;
    private int mNextSkillRequireEXP = 0;
    /// <summary>
    /// Codes 10 to 13 equal these enum values, but config codes 0 to 4 map one step higher (config
    /// 0 is ALL, which is 1), because None takes 0.
    /// </summary>
    public enum Target // 作用对象
    {
        None,
        ALL,
        FRIEND,
        FRIENDME,
        FRIENDPLAYER,
        FRIENDMONSTER,
        TITLE = 10,
        ENEMY,
        ENEMYPLAYER,
        ENEMYMONSTER,
        _LastNotUse,
    };

    /// <summary>
    /// Config type codes are one lower than these values: 0 is COMMON, 1 is ACTIVE, 2 is PASSIVE.
    /// </summary>
    public enum SkillType { 
        None,
        COMMON,
        ACTIVE,
        PASSIVE,
        LastNotUse,
    };

    /// <summary>
    /// Hold only the last value computed by the target and type getters.
    /// </summary>
    private Target mTarget;
    private SkillType mtype;
    public GameSkill() { }
    public GameSkill(NetProtocol.SkillInfo info) {
        this.mskillinfo = info;
    }
    public GameSkill(NetProtocol.SkillInfo info, byte pos) {
        this.mskillinfo = info;
        this.slot = pos;
    }

    /// <summary>
    /// Translates skillcfg.target on every read, for example config code 2 gives FRIENDME. Codes 5
    /// to 9, negative codes and codes above 13 give None.
    /// </summary>
    public Target target {
        get {
            switch (skillcfg.target) {
                case 0:
                    mTarget = Target.ALL;
                    break;
                case 1:
                    mTarget = Target.FRIEND;
                    break;
                case 2:
                    mTarget = Target.FRIENDME;
                    break;
                case 3:
                    mTarget = Target.FRIENDPLAYER;
                    break;
                case 4:
                    mTarget = Target.FRIENDMONSTER;
                    break;
                case 10:
                    mTarget = Target.TITLE;
                    break;
                case 11:
                    mTarget = Target.ENEMY;
                    break;
                case 12:
                    mTarget = Target.ENEMYPLAYER;
                    break;
                case 13:
                    mTarget = Target.ENEMYMONSTER;
                    break;
                default:
                    mTarget = Target.None;
                    break;
            }
            return mTarget; 
        }
    }

    /// <summary>
    /// Unlike target, codes outside 0 to 2 leave mtype as it was, so the getter returns the
    /// previous result or None if it was never set.
    /// </summary>
    public SkillType type {
        get {
            switch (skillcfg.type) {
                case 0:
                    mtype = SkillType.COMMON;
                    break;
                case 1:
                    mtype = SkillType.ACTIVE;
                    break;
                case 2:
                    mtype = SkillType.PASSIVE;
                    break;
            }
            return mtype;
        }
    }

    /// <summary>
    /// A null lookup is not cached, so the manager is asked again on the next read.
    /// </summary>
    public Skillcfg skillcfg {
        get {
            if (mskillcfg == null)
            {
                mskillcfg = SkillManager.instance.GetSkillCfg(mskillinfo.skill_id, mskillinfo.skill_stage, mskillinfo.skill_level);
            }
            return mskillcfg;
        }
    }

    /// <summary>
    /// Each stage has levels 1 to 10 and the last stage is 3. Stage 2 level 4 gives stage 2 level
    /// 5, stage 2 level 10 gives stage 3 level 1, and stage 3 level 10 gives null, meaning no
    /// further row.
    /// </summary>
    public Skillcfg nextskillcfg {
        get {
            short level = mskillinfo.skill_level;
            short stage = mskillinfo.skill_stage;
            long id = mskillinfo.skill_id;

            if (mnextskillcfg == null)
            {
                if (level < 10)
                {
                    mnextskillcfg = SkillManager.instance.GetSkillCfg(id, stage, (short)(level + 1));
                }
                else if (level == 10)
                {
                    if (stage < 3)
                    {
                        mnextskillcfg = SkillManager.instance.GetSkillCfg(id, (short)(stage + 1), 1);
                    }
                    else if (stage == 3)
                    {
                        mnextskillcfg = null;
                    }
                }
            }
            return mnextskillcfg;
        }
    }

    /// <summary>
    /// The first row of the skill; its desc and descValue are the template that both formatters
    /// fill, whatever the current level.
    /// </summary>
    public Skillcfg baseskillcfg {
        get {
            long id = mskillinfo.skill_id;
            if (mbaseskillcfg == null)
            {
                mbaseskillcfg = SkillManager.instance.GetSkillCfg(id, 1, 1);
            }
            return mbaseskillcfg;
        }   
    }

    public Skillupcfg skillupcfg {
        get {
            if (mskillupcfg == null)
            {
                mskillupcfg = SkillManager.instance.GetSkillupcfg(mskillinfo.skill_id, mskillinfo.skill_stage, mskillinfo.skill_level);
            }
            return mskillupcfg;
        }
    }

    /// <summary>
    /// Tries the next level in the same stage and falls back to level 1 of the next stage when that
    /// row is missing. There is no level or stage cap here, so the end of the chain is reached only
    /// when both lookups return null.
    /// </summary>
    public Skillupcfg nextskillupcfg {
        get {
            int level = mskillinfo.skill_level;
            int stage = mskillinfo.skill_stage;
            long id = mskillinfo.skill_id;

            if (mnextskillupcfg == null)
            {
                mnextskillupcfg = SkillManager.instance.GetSkillupcfg(id, stage, level + 1);
                if (mnextskillupcfg == null) 
                {
                    mnextskillupcfg = SkillManager.instance.GetSkillupcfg(id, stage + 1, 1);
                }
            }
            return mnextskillupcfg;
        }
    }

    /// <summary>
    /// Formats against the current row in both branches, so the result does not depend on whether a
    /// next row exists.
    /// </summary>
    public string skilldesc {
        get {
            string desc = string.Empty;
            if (nextskillcfg == null)
            {
                desc = this.FormatSkillDes(skillcfg);
            }
            else
            {
                desc = this.FormatSkillDes(skillcfg);
            }
            return desc;
        }
    }

    /// <summary>
    /// Combat gained by the next upgrade as text, for example 1200 against 1000 gives "200"; empty
    /// at the last row.
    /// </summary>
    public string skillnextaddpower {
        get {
            string power = string.Empty;
            if (nextskillcfg == null)
            {
                power = string.Empty;
            }
            else
            {
                power = (nextskillcfg.combat - skillcfg.combat).ToString();
            }
            return power;
        }
    }

    /// <summary>
    /// Scans every active suit and collects the effect entries and level bonuses for this skill id.
    /// Level bonuses are summed into suit_level. For each placeholder position 1 to count, the i-th
    /// value of every collected effect is added up, and the type comes from the last effect that
    /// has an i-th value. Example: effects [add 5, add 3] and [add 2] give position 1 = add 7 and
    /// position 2 = add 3. Positions that no effect reaches keep an empty type and are dropped.
    /// With no active suits the list is empty and suit_level is 0.
    /// </summary>
    private List<skillsuitData_s> UpdateSuitInfo(int skill_id ,int count,out int suit_level) {
        List<EffectValue> effect = new List<EffectValue>();
        suit_level = 0;

        List<CfgEquipSuitData> activesuitlist = SkillManager.instance.GetActiveSuitSkillInfo();
        List<skillsuitData_s> equiplist = new List<skillsuitData_s>();

        if (activesuitlist != null) {
            for (int i = 0; i < activesuitlist.Count; i++) {
                if (activesuitlist[i].skillEffect!=null) {
                    for (int j = 0; j < activesuitlist[i].skillEffect.Count; j++)
                    {
                        if (activesuitlist[i].skillEffect[j].skillId == skill_id)
                        {
                            effect.Add(activesuitlist[i].skillEffect[j]);
                        }
                    }
                }
                if (activesuitlist[i].skillLv != null)
                {
                    for (int j = 0; j < activesuitlist[i].skillLv.Count; j++)
                    {
                        if (activesuitlist[i].skillLv[j].skillId == skill_id)
                        {
                            suit_level += activesuitlist[i].skillLv[j].val;
                        }
                    }
                }
            }

            if (effect.Count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    skillsuitData_s eff = new skillsuitData_s();
                    eff.postion = i + 1;
                    eff.type = string.Empty;
                    eff.value = 0;

                    for (int j = 0; j < effect.Count; j++)
                    {
                        if (effect[j].value.Count > i)
                        {
                            eff.type = effect[j].value[i].type;
                            eff.value += effect[j].value[i].value;
                        }
                    }
                    if (eff.type != string.Empty)
                    {
                        equiplist.Add(eff);
                    }
                }
            }
        }
        return equiplist;
    }

    /// <summary>
    /// The argument is the row that is compared with the base row. An active suit level bonus moves
    /// that row up first. Example: stage 2 level 8 with a bonus of 4 passes 10, so stage 3 level 2
    /// is used. Stage 1 level 3 with a bonus of 2 gives stage 1 level 5.
    /// </summary>
    public string FormatSkillDes(Skillcfg nextcfg)
    {
        string result = baseskillcfg.desc;
        List<int> base_list = baseskillcfg.descValue;
        int suit_level = 0;

        List<skillsuitData_s> equiplist = UpdateSuitInfo(nextcfg.id,base_list.Count,out suit_level);


        if (suit_level > 0) {
            if (nextcfg.level + suit_level <= 10)
            {
                nextcfg = SkillManager.instance.GetSkillCfg(nextcfg.id, (short)nextcfg.stage, (short)(nextcfg.level + suit_level));
            }
            else if (nextcfg.stage < 4) {
                nextcfg = SkillManager.instance.GetSkillCfg(nextcfg.id, (short)(nextcfg.stage + 1), (short)(nextcfg.level + suit_level - 10));
            }
            else {
                nextcfg = SkillManager.instance.GetSkillCfg(nextcfg.id, (short)nextcfg.stage, (short)(nextcfg.level + suit_level));
            }
        }

        // If the moved lookup found no row, the else branch prints plain base values.
        if (nextcfg != null)
        {
            List<int> next_list = nextcfg.descValue;
            for (int i = 0; i < base_list.Count; i++)
            {
                // descValue is stored in hundredths, so 1500 shows as 15. next_list needs at least
                // as many entries as base_list, or the indexing throws.
                double curpercent = Math.Round((double)(base_list[i] * 0.01f), 2);
                double nextpercent = Math.Round((double)(next_list[i] * 0.01f), 2);
                // Delta from the base row to the compared row. Example: base 1500 and next 1850
                // give "15[00ff00](+3.5)[-]" followed by any suit text.
                double add = Math.Round((double)((next_list[i] - base_list[i]) * 0.01f), 2);

                // String.Replace swaps every occurrence of the placeholder, so a repeated #n is
                // filled everywhere.
                string find = "#" + (i + 1).ToString();
                string replace = string.Empty;
                string suitstr = string.Empty;

                // Suit bonuses are appended in purple: an "add" bonus of 7 shows as (+7), and a
                // "mul" bonus of 7 shows as (+7%).
                if (equiplist.Count > 0)
                {
                    int index = equiplist.FindIndex(e => e.postion == i + 1);
                    if (index != -1)
                    {
                        if (equiplist[index].type == "add")
                        {
                            suitstr = "[f948ff](+" + equiplist[index].value + ")[-]";
                        }
                        else if (equiplist[index].type == "mul")
                        {
                            suitstr = "[f948ff](+" + equiplist[index].value + "%)[-]";
                        }
                    }
                }

                if (add > 0)
                {
                    replace = curpercent.ToString() + "[00ff00](+" + add.ToString() + ")[-]" + suitstr;
                }
                else if (add == 0)
                {
                    replace = curpercent.ToString() + suitstr;
                }
                else if (add < 0)
                {
                    replace = curpercent.ToString() + "[00ff00](+" + add.ToString() + ")[-]" + suitstr;
                }
                result = result.Replace(find, replace);
            }
        }
        else
        {
            // With no compared row, each placeholder gets only the base value, for example 1500
            // becomes 15.
            for (int i = 0; i < base_list.Count;i++ )
            {
                double value = Math.Round((double)(base_list[i] * 0.01f),2);
                string find = "#" + (i + 1).ToString();
                result = result.Replace(find, value.ToString());
            }
        }
        return result;
    }

    /// <summary>
    /// Always compares against the next row, with no suit adjustment.
    /// </summary>
    public string mixSkilldes {
        get {
            string desc = FormatMixSkillDes(nextskillcfg);
            return desc;
        }
    }

    /// <summary>
    /// Same substitution as FormatSkillDes, but deltas are wrapped in $ markers instead of color
    /// tags, and suit data is not used. Example: base 15 with +3.5 gives "15$+3.5$", and a drop of
    /// 2 gives "15$-2$".
    /// </summary>
    public string FormatMixSkillDes(Skillcfg cfg) {
        string result = baseskillcfg.desc;
        List<int> base_list = baseskillcfg.descValue;
        if (cfg != null)
        {
            List<int> next_list = cfg.descValue;
            for (int i = 0; i < base_list.Count; i++)
            {
                double curpercent = Math.Round((double)(base_list[i] * 0.01f), 2);
                double nextpercent = Math.Round((double)(next_list[i] * 0.01f), 2);
                double add = Math.Round((double)((next_list[i] - base_list[i]) * 0.01f), 2);

                string find = "#" + (i + 1).ToString();
                string replace = string.Empty;
                if (add > 0)
                {
                    replace = curpercent.ToString() + "$+" + add.ToString() + "$";
                }
                else if (add == 0)
                {
                    replace = curpercent.ToString();
                }
                else if (add < 0)
                {
                    replace = curpercent.ToString() + "$" + add.ToString() + "$";
                }
                result = result.Replace(find, replace);
            }
        }
        else
        {
            for (int i = 0; i < base_list.Count; i++)
            {
                double value = Math.Round((double)(base_list[i] * 0.01f), 2);
                string find = "#" + (i + 1).ToString();
                result = result.Replace(find, value.ToString());
            }
        }
        return result;
    }

    /// <summary>
    /// Needs skillupcfg to resolve to a row. When no "player_lv" condition is found, the last
    /// stored value is returned, which starts at 0.
    /// </summary>
    public int requireLV {
        get {
            int reqpos = skillupcfg.opeartion.upConds.FindIndex(e => e.key == "player_lv");

            if (reqpos != -1)
            {
                mRequireLV = skillupcfg.opeartion.upConds[reqpos].value;
            }
            return mRequireLV;
        }
    }

    /// <summary>
    /// Keeps the previous value when there is no next upgrade row or no "player_lv" condition in
    /// it.
    /// </summary>
    public int nextrequireLV {
        get {
            if (nextskillupcfg != null)
            {
                int reqpos = nextskillupcfg.opeartion.upConds.FindIndex(e => e.key == "player_lv");
                if (reqpos != -1)
                {
                    UpCondsType req = nextskillupcfg.opeartion.upConds[reqpos];
                    mNextRequireLV = nextskillupcfg.opeartion.upConds[reqpos].value;
                }
            }
            return mNextRequireLV;
        }
    }

    /// <summary>
    /// Only "uplevel" rows carry an exp cost; for other operations the previously stored value,
    /// initially 0, is returned. The "exp" condition is expected to be present in an uplevel row.
    /// </summary>
    public int nextskillrequireEXP {
        get {
            if (nextskillupcfg != null)
            {
                if (nextskillupcfg.opeartion.opear == "uplevel")
                {
                    mNextSkillRequireEXP = nextskillupcfg.opeartion.upConds.Find(e => e.key == "exp").value;
                }
            }
            return mNextSkillRequireEXP;
        }
    }
}
