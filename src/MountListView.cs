/*
 * Builds one MountListItem for each soul config of the player's career, then selects a row and
 * shows its details. The selected row is the one whose id matches the manager's ShowMountSoulId,
 * or the first row. On re-enable it finds that row again and shows it after a two-frame delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 坐骑的左侧类表. 
/// </summary>

public class MountListView : MonoBehaviour {
	public UIGrid gridCon ;
	public GameObject tplMountItem ;
	public UIScrollView scrollView ;

	//坐骑精魄配置
	public List<MountListItem> MountShowList = new List<MountListItem> ();

	//第一条
	MountListItem firstListItem ;
	// Use this for initialization
	void Start () {
		Init ();
	}

	//初始化
	public void Init()
	{
		List<Config.Mountsoulcfg> mountSoulList = ManagerTemplate<MountManager>.instance.GetMountSoulCfgListByCareer (PlayerManager.me.career);
		MountListItem item = null;
		int i = 0;
		foreach (var cfg in mountSoulList) {
			GameObject obj = NGUITools.AddChild (gridCon.gameObject , tplMountItem) ;
			item = obj.GetComponent<MountListItem>();
			item.Init (cfg);
			MountShowList.Add (item);
			// Any later match replaces the first row, so with no match the first config stays
			// selected.
			if(i == 0 || ManagerTemplate<MountManager>.instance.ShowMountSoulId == cfg.id){
				firstListItem = item;
			}
			i++;
		}
		item.hideArrow ();//重置后显示了多余的箭头，将最后一条隐藏
		tplMountItem.SetActive (false);
		gridCon.Reposition ();
		//点击当前坐骑
		firstListItem.ShowMountInfo (true);
	}

	/// <summary>
	/// On first activation Unity runs OnEnable before Start, so the list is still empty here. Init
	/// fills it, and the delayed coroutine then shows the selected row.
	/// </summary>
	void OnEnable(){
		for (int i = 0; i <MountShowList.Count; i++)
		{
			if(ManagerTemplate<MountManager>.instance.ShowMountSoulId == MountShowList[i].curCfg.id)
			{
				firstListItem = MountShowList[i] ;
				break ;
			}
		}
		StartCoroutine (PlayFun());//第二帧播放特效
	}

	IEnumerator PlayFun(){
		yield return 0 ;//第一帧保证坐骑数据先更新
		yield return 0 ;//第二帧保证界面重置后才更新坐骑
		if(firstListItem != null){
			firstListItem.ShowMountInfo (true);
		}
		scrollView.ResetPosition () ;
	}
}
