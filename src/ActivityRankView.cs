/*
 * Fills a rank panel: title and column headings from an ActivityRankTitle, one row per
 * ActivityRankInfo and the player's own rank. Rows are clones of a hidden template, kept in items
 * and reused on later calls.
 */
using System.Collections.Generic;
using NetProtocol;
using PrireLin.Managers;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class ActivityRankView : UIViewBase {
	public UILabel rankTitle;
	public UILabel rankNO;
	public UILabel rankName;
	public UILabel rankValue;
	public UILabel myRank;
	public GameObject item;
	private List<ActivityRankItem> items = new List<ActivityRankItem> ();
	void Start () {
		item.SetActive (false);
	}
	public void setInfo(ActivityRankInfo[] rankInfo, string title, ActivityRankTitle art, int myrank, long playerId, bool isPlayer)
	{
		 this.rankTitle.text = title;
        this.rankNO.text = art.NoTitle;
        this.rankName.text = art.NameTitle;
        this.rankValue.text = art.ValueTitle;
		Transform parentTran = item.transform.parent;
		Vector3 itemScale = item.transform.localScale;
		int infoLength = rankInfo.Length;
		int count = 0;
		for (int i = 0; i < infoLength; i++) {
			GameObject cloneObject = null;
			ActivityRankItem rankItem = null;
			// A new clone is placed 40 units below the template per index, e.g. index 2 at the
			// template's y minus 80; reused rows keep their earlier position.
			if (i >= items.Count)
			{
				Vector3 localPos = item.transform.localPosition;
				localPos.y = localPos.y - 40 * i;
				cloneObject = Instantiate (item) as GameObject;
				rankItem = cloneObject.GetComponent<ActivityRankItem>();
				cloneObject.transform.parent = parentTran;
				cloneObject.transform.localScale = itemScale;
				cloneObject.transform.localPosition = localPos;
				items.Add (rankItem);
			}
			else
			{
				cloneObject = items[i].gameObject;
				rankItem = items[i];
			}
			count++;
			cloneObject.SetActive (true);
			rankItem.setInfo (rankInfo [i], isPlayer, playerId);
			
		}

        // Rank 0 means the player is not on the list.
        if(myrank == 0){
            myRank.text = "我的排名: 未上榜";
        }else{
            this.myRank.text = "我的排名: "+myrank+"名";
        }
		
		// Example: 5 rows from an earlier call and 3 entries now leaves rows 3 and 4 hidden.
		for (int i= 0; i < items.Count; i++) {
			if(i >= count){
				items[i].gameObject.SetActive(false);
			}
		}
	
	}
}
