/*
 * Loss panel showing both fighters' names and four power ratios. SetFu stores the ratios, which
 * reach the bars only on the next enable, and disabling the panel closes ExpPanel's fight view.
 */
using UnityEngine;
using System.Collections.Generic;
public class ExperLostPlane : MonoBehaviour {

	public UILabel nMyName;
	public UILabel nRoleName;
	public ExpPanel exp;
	List<float> mList = new List<float>();
	public List<ExpLostBT> nExpLostBtList = new List<ExpLostBT>();

	public void setName(string myName, string roleName){
		nMyName.text = myName;
		nRoleName.text = roleName;
	}

	void OnDisable()
	{
		exp.OpenTurnBaseFightView (false);
	}

	public void SetFu(float myR, float myS, float myZ, float myC){
		mList.Clear();
		mList.Add(myR);
		mList.Add(myS);
		mList.Add(myZ);
		mList.Add(myC);
	}

	void OnEnable(){
		for(int i=0; i< nExpLostBtList.Count; i++){
			if(mList.Count > i){
				nExpLostBtList[i].SetTheSlide(mList[i]);
			}
		}
	}
}
