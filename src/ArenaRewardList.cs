/*
 * Reward list built by CommonStorage. GetSlot collects the ArenaRewardUnit from each built slot,
 * and Fill shows one unit per reward config.
 */
using System.Collections.Generic;
using UnityEngine;

using Config;


		
public class ArenaRewardList : CommonStorage
{

	#region 自动生成的代码缩略

	private List<ArenaRewardUnit> _rewardUnitList = new List<ArenaRewardUnit>();
	public List<ArenaRewardUnit> RewardUnitList {
		get{return _rewardUnitList;}
	}


	protected override void GetSlot(GameObject go){
		ArenaRewardUnit item = go.GetComponent<ArenaRewardUnit>();
		if(item != null){
			_rewardUnitList.Add(item);
		}
	}
	
	#endregion
	protected override void ClearStorage(){
		_rewardUnitList = new List<ArenaRewardUnit>();
	}

	/// <summary>
	/// Hides all slots, then shows the first datalist.Count units in order. Needs at least that
	/// many units to have been built.
	/// </summary>
	public void Fill(List<Clashrewardcfg> datalist){
		HideAllSlot();
		for(int i = 0; i < datalist.Count; i++){
			RewardUnitList[i].gameObject.SetActive(true);
			RewardUnitList[i].UpdateUnit(datalist[i]);
		}

	}
}
