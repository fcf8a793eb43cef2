/*
 * Formats a player's attributes into label/value rows for two containers: pc1 gets base attributes
 * and pc2 gets combat attributes. UpdateProperty_Dynamic shows the current player and reruns on
 * each ROLE_PROPERTY event while enabled. UpdatePlayerProperty_compare shows data against cdata
 * and attaches to each row a direction from CalCompareResult and an unsigned difference. Labels
 * and career names come from OTManager text lookups, and the attack row is chosen by data's career
 * code: 100, 200 or 300.
 */
using UnityEngine;
using NetProtocol;
using System.Collections.Generic;
using PrireLin.Managers;

public class RolePropertyView : UIViewBase {
	/// <summary>
	/// One display row: the localized label, the formatted value and, in compare mode, the
	/// direction (-1, 0 or 1) and the difference text. Rows built without a comparison keep
	/// compareResult 0 and comparevalue null.
	/// </summary>
	private class propertypair{
		public string key;
		public string value;
		public int compareResult;
		public string comparevalue;
	}

	public PropertyContainer pc1;
	public PropertyContainer pc2;

    void OnEnable()
    {
        // Subscribes before the first draw; OnDisable removes the same handler.
        EventManager.instance.AddEventListener(ManagerTemplate<PlayerManager>.instance, "ROLE_PROPERTY", UpdateMeProperty);
        UpdateMeProperty();
    }

    void OnDisable()
    {
        EventManager.instance.RemoveEventListener(ManagerTemplate<PlayerManager>.instance, "ROLE_PROPERTY", UpdateMeProperty);
    }

    void UpdateMeProperty(params object[] args)
    {
        UpdateProperty_Dynamic(PlayerManager.me);
    }

    /// <summary>
    /// Does nothing on null data. Each value gets the [fcfa41] color tag prefix and is appended
    /// with AddProperty.
    /// </summary>
    public void UpdateProperty_Dynamic(PlayerAllInfo data)
    {
        if (data != null)
        {
            List<propertypair> baselist = FormatBaseProperty(data);
            foreach (propertypair p in baselist)
            {
                // Base rows whose looked-up label text equals one of these two literal strings are
                // left out of pc1. This filter depends on the exact lookup text, including its
                // spacing and full-width colon.
                if (p.key == "幸运值：" || p.key == "移   速：")
                    continue;
                pc1.AddProperty(p.key, "[fcfa41]" + p.value);
            }
            List<propertypair> fightlist = FormatFightProperty(data);
            foreach (propertypair p in fightlist)
            {
                pc2.AddProperty(p.key, "[fcfa41]" + p.value);
            }
        }
    }

	/// <summary>
	/// Builds eight base rows in a fixed order: career, level, hp as current/limit, mp as
	/// current/limit, run speed, pk value, luck and curse.
	/// </summary>
	private List<propertypair> FormatBaseProperty(PlayerAllInfo data){
		List<propertypair> list = new List<propertypair>();
		propertypair p;
		//职业
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_job");
		// The career name is looked up by "career" plus the numeric code; for example, career 100
		// reads the key career100.
		p.value = OTManager.instance.GetOT("career"+data.career);
		list.Add(p);
		//等级
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_lv");
		p.value = data.lv.ToString();
		list.Add(p);
		//气血上限
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_hplim");
		p.value = data.hp.ToString()+"/" + data.hp_lim.ToString();
		list.Add(p);
		//内力上限
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_mplim");
		p.value = data.mp.ToString()+"/" + data.mp_lim.ToString();
		list.Add(p);
		//移动速度
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_run_speed");
		p.value = data.run_speed.ToString();
		list.Add(p);
		//pk值
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_pk_value");
		p.value = data.pk_value.ToString();
		list.Add(p);
        //幸运值
        p = new propertypair();
        p.key = OTManager.instance.GetOT("property_luckly_value");
        p.value = data.luckly_value.ToString();
        list.Add(p);
        //诅咒值
        p = new propertypair();
        p.key = OTManager.instance.GetOT("property_curse_value");
        p.value = data.curse_value.ToString();
        list.Add(p);
		return list;
	}
	/// <summary>
	/// Builds eight combat rows: attack range, hit, physical defense range, magic defense range,
	/// dodge, crit, hp regen and mp regen.
	/// </summary>
	private List<propertypair> FormatFightProperty(PlayerAllInfo data){
		List<propertypair> list = new List<propertypair>();
		propertypair p;
		//攻击力
		p = new propertypair();

		// The career selects which attack pair is shown, with the weapon bonus added to both ends.
		// For example, min 10 + weapon 5 and max 20 + weapon 8 shows 15-28. For any other career
		// the row is still added, with its key and value left null.
		switch (data.career) {
		case 100:
			int minAtk = data.min_attack+ data.min_wuqi_attack;
			int maxAtk = data.max_attack + data.max_wuqi_attack;
			p.key = OTManager.instance.GetOT("property_atk");
			p.value = minAtk.ToString()+"-"+maxAtk.ToString();
			break;
		case 200:
			int minMagicAtk = data.min_magic_attack+ data.min_wuqi_magic_attack;
			int maxMagicAtk = data.max_magic_attack + data.max_wuqi_magic_attack;
			p.key = OTManager.instance.GetOT("property_matk");
			p.value = minMagicAtk.ToString()+"-"+maxMagicAtk.ToString();
			break;
		case 300:
			int minTaoistAtk = data.min_taoist_attack+ data.min_wuqi_taoist_attack;
			int maxTaoistAtk = data.max_taoist_attack + data.max_wuqi_taoist_attack;
			p.key = OTManager.instance.GetOT("property_tatk");
			p.value = minTaoistAtk.ToString()+"-"+maxTaoistAtk.ToString();
			break;
		default:
			break;
		}
		// The attack row is always the first entry of the combat list.
		list.Add(p);
		//命中
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_hit");
		p.value = data.hit.ToString();
		list.Add(p);
		//物理防御
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_def");
		p.value = data.min_def.ToString()+"-" + data.max_def.ToString();
		list.Add(p);
		//魔法防御
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_mdef");
		p.value = data.min_magic_def.ToString()+"-" + data.max_magic_def.ToString();
		list.Add(p);
		//闪避
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_dodge");
		p.value = data.dodge.ToString();
		list.Add(p);
		//暴击
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_crit_ratio");
		p.value = data.crit_ratio.ToString();
		list.Add(p);
		//气血恢复
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_hpspeed");
		p.value = data.hp_speed.ToString();
		list.Add(p);
		//内力恢复
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_mpspeed");
		p.value = data.mp_speed.ToString();
		list.Add(p);
		return list;
	}
	/// <summary>
	/// Needs both players to be non-null. Base rows go to pc1 as they are, while pc2's existing row
	/// objects in progolist are hidden first so that only the combat rows added here show.
	/// </summary>
	public void UpdatePlayerProperty_compare(PlayerAllInfo data, PlayerAllInfo cdata){
		if (data != null && cdata != null) {
			
			List<propertypair> baselist = FormatBaseProperty_Compare(data,cdata);
			foreach (propertypair p in baselist) {
				pc1.AddCompareProperty(p.key, "[fcfa41]" + p.value, p.compareResult, p.comparevalue);
			}
			List<propertypair> fightlist = FormatFightProperty_Compare(data,cdata);
			foreach (GameObject go in pc2.progolist) {
				go.SetActive(false);
			}
			foreach (propertypair p in fightlist) {
				pc2.AddCompareProperty(p.key, "[fcfa41]" + p.value, p.compareResult, p.comparevalue);
			}
		}
	}
	
	/// <summary>
	/// Has the same rows as FormatBaseProperty, but hp and mp compare hp_lim and mp_lim, not
	/// current hp or mp. Career gets no comparison, so its result stays 0.
	/// </summary>
	private List<propertypair> FormatBaseProperty_Compare(PlayerAllInfo data, PlayerAllInfo cdata){
		List<propertypair> list = new List<propertypair>();
		propertypair p;
		//职业
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_job");
		p.value = OTManager.instance.GetOT("career"+data.career);
		list.Add(p);
		//等级
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_lv");
		p.value = data.lv.ToString();
		p.compareResult = CalCompareResult(data.lv, cdata.lv);
		// The difference text is non-negative; the direction carries the sign.
		p.comparevalue = Mathf.Abs(data.lv - cdata.lv).ToString();
		list.Add(p);
		//气血上限
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_hplim");
		p.value = data.hp.ToString()+"/" + data.hp_lim.ToString();
		p.compareResult = CalCompareResult(data.hp_lim, cdata.hp_lim);
		p.comparevalue = Mathf.Abs(data.hp_lim - cdata.hp_lim).ToString();
		list.Add(p);
		//内力上限
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_mplim");
		p.value = data.mp.ToString()+"/" + data.mp_lim.ToString();
		p.compareResult = CalCompareResult(data.mp_lim, cdata.mp_lim);
		p.comparevalue = Mathf.Abs(data.mp_lim - cdata.mp_lim).ToString();
		list.Add(p);
		//移动速度
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_run_speed");
		p.value = data.run_speed.ToString();
		p.compareResult = CalCompareResult(data.run_speed, cdata.run_speed);
		p.comparevalue = Mathf.Abs(data.run_speed - cdata.run_speed).ToString();
		list.Add(p);
		//pk值
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_pk_value");
		p.value = data.pk_value.ToString();
		p.compareResult = CalCompareResult(data.pk_value, cdata.pk_value);
		p.comparevalue = Mathf.Abs(data.pk_value - cdata.pk_value).ToString();
		list.Add(p);
        //幸运值
        p = new propertypair();
        p.key = OTManager.instance.GetOT("property_luckly_value");
        p.value = data.luckly_value.ToString();
        p.compareResult = CalCompareResult(data.luckly_value, cdata.luckly_value);
        p.comparevalue = Mathf.Abs(data.luckly_value - cdata.luckly_value).ToString();
        list.Add(p);
        //诅咒值
        p = new propertypair();
        p.key = OTManager.instance.GetOT("property_curse_value");
        p.value = data.curse_value.ToString();
        p.compareResult = CalCompareResult(data.curse_value, cdata.curse_value);
        p.comparevalue = Mathf.Abs(data.curse_value - cdata.curse_value).ToString();
        list.Add(p);
		return list;
	}
	private List<propertypair> FormatFightProperty_Compare(PlayerAllInfo data, PlayerAllInfo cdata){
		List<propertypair> list = new List<propertypair>();
		propertypair p;
		
		// Computed from cdata's own career, so a comparison player of another career is measured
		// on that career's attack stats. An unknown career gives 0.
		int cPropertyValue = CalCompareAtkValue(cdata);
		
		//攻击力
		p = new propertypair();
		
		switch (data.career) {
		case 100:
			int minAtk = data.min_attack+ data.min_wuqi_attack;
			int maxAtk = data.max_attack + data.max_wuqi_attack;
			int atkSum = minAtk + maxAtk;
			p.key = OTManager.instance.GetOT("property_atk");
			p.value = minAtk.ToString()+"-"+maxAtk.ToString();
			// Compares the sums of min and max and shows half the gap, which is the gap between
			// the range midpoints. For example, 15-28 (sum 43) against a sum of 30 gives -1 and
			// |13/2| = 6, because integer division truncates.
			p.compareResult = CalCompareResult(atkSum, cPropertyValue);
			p.comparevalue = Mathf.Abs(((atkSum-cPropertyValue))/2).ToString();
			break;
		case 200:
			int minMagicAtk = data.min_magic_attack+ data.min_wuqi_magic_attack;
			int maxMagicAtk = data.max_magic_attack + data.max_wuqi_magic_attack;
			int magicAtkSum = minMagicAtk + maxMagicAtk;
			p.key = OTManager.instance.GetOT("property_matk");
			p.value = minMagicAtk.ToString()+"-"+maxMagicAtk.ToString();
			p.compareResult = CalCompareResult(magicAtkSum, cPropertyValue) ;
			p.comparevalue = Mathf.Abs(((magicAtkSum-cPropertyValue))/2).ToString();
			break;
		case 300:
			int minTaoistAtk = data.min_taoist_attack+ data.min_wuqi_taoist_attack;
			int maxTaoistAtk = data.max_taoist_attack + data.max_wuqi_taoist_attack;
			int taoistAtkSum = minTaoistAtk + maxTaoistAtk;
			p.key = OTManager.instance.GetOT("property_tatk");
			p.value = minTaoistAtk.ToString()+"-"+maxTaoistAtk.ToString();
			p.compareResult = CalCompareResult(taoistAtkSum, cPropertyValue);
			p.comparevalue = Mathf.Abs(((taoistAtkSum-cPropertyValue))/2).ToString();
			break;
		default:
			break;
		}
		list.Add(p);
		//命中
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_hit");
		p.value = data.hit.ToString();
		p.compareResult = CalCompareResult(data.hit, cdata.hit);
		p.comparevalue = Mathf.Abs(data.hit - cdata.hit).ToString();
		list.Add(p);
		//物理防御
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_def");
		p.value = data.min_def.ToString()+"-" + data.max_def.ToString();
		// Defense ranges compare the same way as attack: by the sum of min and max, with half the
		// gap shown.
		int defsum = data.min_def + data.max_def;
		int cdefsum = cdata.min_def + cdata.max_def;
		p.compareResult = CalCompareResult(defsum, cdefsum);
		p.comparevalue = Mathf.Abs((defsum - cdefsum)/2).ToString();
		list.Add(p);
		//魔法防御
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_mdef");
		p.value = data.min_magic_def.ToString()+"-" + data.max_magic_def.ToString();
		int mdefsum = data.min_magic_def + data.max_magic_def;
		int cmdefsum = cdata.min_magic_def + cdata.max_magic_def;
		p.compareResult = CalCompareResult(mdefsum, cmdefsum);
		p.comparevalue = Mathf.Abs((mdefsum - cmdefsum)/2).ToString();
		list.Add(p);
		//闪避
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_dodge");
		p.value = data.dodge.ToString();
		p.compareResult = CalCompareResult(data.dodge, cdata.dodge);
		p.comparevalue = Mathf.Abs(data.dodge - cdata.dodge).ToString();
		list.Add(p);
		//暴击
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_crit_ratio");
		p.value = data.crit_ratio.ToString();
		p.compareResult = CalCompareResult(data.crit_ratio, cdata.crit_ratio);
		p.comparevalue = Mathf.Abs(data.crit_ratio - cdata.crit_ratio).ToString();
		list.Add(p);
		//气血恢复
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_hpspeed");
		p.value = data.hp_speed.ToString();
		p.compareResult = CalCompareResult(data.hp_speed, cdata.hp_speed);
		p.comparevalue = Mathf.Abs(data.hp_speed - cdata.hp_speed).ToString();
		list.Add(p);
		//内力恢复
		p = new propertypair();
		p.key = OTManager.instance.GetOT("property_mpspeed");
		p.value = data.mp_speed.ToString();
		p.compareResult = CalCompareResult(data.mp_speed, cdata.mp_speed);
		p.comparevalue = Mathf.Abs(data.mp_speed - cdata.mp_speed).ToString();
		list.Add(p);
		return list;
	}
	
	/// <summary>
	/// Adds min and max attack, including weapon bonuses, for the attack type of the career.
	/// Returns 0 when the career is not 100, 200 or 300.
	/// </summary>
	private int CalCompareAtkValue(PlayerAllInfo info)
	{
		int result = 0;
		switch (info.career) {
		case 100:
			result = info.max_attack + info.max_wuqi_attack + info.min_attack + info.min_wuqi_attack;
			break;
		case 200:
			result = info.min_magic_attack+ info.min_wuqi_magic_attack+ info.max_magic_attack + info.max_wuqi_magic_attack;
			break;
		case 300:
			result = info.min_taoist_attack+ info.min_wuqi_taoist_attack + info.max_taoist_attack + info.max_wuqi_taoist_attack;
			break;
		}
		return result;
	}
	
	// -1  颜色显示红色， 降低
	// 0   颜色显示白色， 无变化
	// 1   颜色显示绿色， 上升
	private int CalCompareResult(int self, int compare)
	{
		if (self > compare)
			return -1;
		else if (self < compare)
			return 1;
		return 0;
	}

	/// <summary>
	/// 点击改名按钮
	/// </summary>
	public void OnGaiMingBtnClick()
	{
		// Opens the rename panel from its prefab path through UIManager.
		ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Role/ChangeNamePanel");
	}
	
}
