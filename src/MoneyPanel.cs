/*
 * Red-envelope popup. It keeps a queue of envelopes sent by other players, shows the queue count
 * and the first sender, and claims the head of the queue when the button is pressed. Envelope
 * lists come from protocol 20048, or from CrossServiceBattleManager when none has arrived since
 * enabling, and are merged into the queue by id. A 20049 reply removes the claimed envelope, may
 * fly a gold icon, and redraws. The panel closes itself when SetInfo finds nothing to show, or
 * shortly after the last envelope is claimed.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;
using PrireLin.Managers.Helper;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using NetProtocol;

public class MoneyPanel : Panel {
	public UILabel nHintLabel;
	public UILabel nDesLabel;
	public UIButton nGetMoneyBt;
	public GameObject nTweenPos;
	
	public GameObject nPlane;
	public GameObject nStart;
	public GameObject nEnd;
	
	private List<RedEnvelopeInfo> nRespItemList = new List<RedEnvelopeInfo>();
	private RedEnvelopeInfoResp nRespList;
	private RedEnvelopeResultResp nMoneyComp;
	
	private bool isLastOne = false;
	
	/// <summary>
	/// The click handler is bound once in Start, unlike the protocol listeners, which follow
	/// OnEnable and OnDisable.
	/// </summary>
	private void Start () {
		Pool.GetComponent<UIEventListener>(nGetMoneyBt).onClick = GetMoney; 
	}
	
	private void GetMoney(GameObject go)
	{
		if(nRespItemList.Count>0 &&nRespItemList[0].player_id != PlayerManager.me.id)
		{
		    RedEnvelopeReq retval = new RedEnvelopeReq();
	        retval.id = nRespItemList[0].id;
	        ProtocolManager.instance.SendMessage(20047, retval);
			// isLastOne is decided when the request is sent. The panel then closes 0.15 s later
			// without waiting for the 20049 reply.
			isLastOne = nRespItemList.Count == 1;
			RestAllTween();
		}
	}
	
	public void JumpAndFlyGold()
	{
		nTweenPos.GetComponent<TweenScale>().ResetToBeginning();
		nTweenPos.GetComponent<TweenScale>().Play();
	}
	
	public void RestAllTween()
	{
		if(isLastOne)
		{
			Invoke("ClosePanel",0.15f);
		}
	}
	
	private void ClosePanel()
	{
		ManagerTemplate<UIManager>.instance.CloseUIPanel(this);
	}
	
	private void OnEnable()
	{
		// Clearing the queue and the response makes each showing rebuild from the manager's stored
		// list.
		nRespList = null;
		nRespItemList.Clear();
		
	    ProtocolManager.instance.AddProtocolListener(20048, NewMoneyCom);
	    ProtocolManager.instance.AddProtocolListener(20049, GetMoneyCom);

		SetInfo();
	    
	}
	
	private void OnDisable()
	{
	    ProtocolManager.instance.RemoveProtocolListener(20048, NewMoneyCom);
	    ProtocolManager.instance.RemoveProtocolListener(20049, GetMoneyCom);
	}
	
	private void NewMoneyCom(params object[] args)
    {
        // Replies are handled only when args[0] is 0, with args[1] holding the response object.
        if ((int)args[0] == 0)
        {
			nRespList = args [1] as RedEnvelopeInfoResp;
            
            SetInfo();
        }
    }
	
	private void GetMoneyCom(params object[] args)
	{
		if ((int)args[0] == 0)
        {
			nMoneyComp = args [1] as RedEnvelopeResultResp;
			
			if(nMoneyComp != null)
			{
				// A non-zero type flies the icon of goods 299992 from nStart to nEnd.
				if(nMoneyComp.type != 0)
				{
					FlyItem Gold = ManagerTemplate<UIManager>.instance.createFlyItemScale();
				    string Gold_Icon = ManagerTemplate<ItemManager>.instance.GetGoodsSpriteName(299992);
				    Gold.SetInfo(nStart,nEnd,Gold_Icon,nPlane,true);
				}
				
				int lastRedMoneyId = nRespItemList.FindIndex(delegate(RedEnvelopeInfo e) {
					return e.id == nMoneyComp.id;
				});
				
				// An id that is not in the queue changes nothing. When the queue becomes empty,
				// SetInfo is skipped, and closing is left to the isLastOne timer.
				if(lastRedMoneyId != -1)
				{
					nRespItemList.RemoveAt(lastRedMoneyId);
					
					// Keep the merged response in step with the queue so the claimed packet is not merged back.
					nRespList = new RedEnvelopeInfoResp();
					nRespList.info = nRespItemList.ToArray();
					
					if(nRespItemList.Count > 0)
				    {
					    SetInfo();
				    }
				}
					
			}
			
			
        }
	}
	
	/// <summary>
	/// A response entry replaces the queued entry with the same id, or is appended. Entries missing
	/// from the response stay, so the queue order is kept. For example, a queue of A, B merged with
	/// a response of B', C gives A, B', C.
	/// </summary>
	private void SetInfo()
	{
		if(nRespList == null)
		{
			nRespList = ManagerTemplate<CrossServiceBattleManager>.instance.nMoneyRespList;
		}
		
		if(nRespList != null)
		{
			if(nRespList.info.Length > 0)
			{
				for(int i = 0;i < nRespList.info.Length;i++)
				{
					if(nRespList.info[i].player_id != PlayerManager.me.id)
					{
				        int index = nRespItemList.FindIndex(delegate(RedEnvelopeInfo e) {
					        return e.id == nRespList.info[i].id;
				        });
				
				        if (index != -1) {
					        nRespItemList[index] = nRespList.info[i];
				        }
				        else {
				            nRespItemList.Add(nRespList.info[i]);
				        }
					}
				}
				
				
				if(nRespItemList.Count > 0)
				{
					nHintLabel.text = nRespItemList.Count.ToString();
			        string RedType = string.Empty;
			        
			        // Amounts up to 100, from 101 to 1000, and above 1000 pick the three envelope
			        // names.
			        if(nRespItemList[0].amount <= 100)
					{
						RedType = "充值红包";
					}
					else if(nRespItemList[0].amount <= 1000)
					{
						RedType = "大充值红包";
					}
					else
					{
						RedType = "超级超值红包";
					}
			        nDesLabel.text = "土豪[f9ff61]【"+nRespItemList[0].player_name+"】[-]发放了[f9ff61]"+RedType+"[-]";
				}
				else
				{
					ManagerTemplate<UIManager>.instance.CloseUIPanel(this);
				}
			}
			else
			{
				ManagerTemplate<UIManager>.instance.CloseUIPanel(this);
			}
		}
		else
		{
			ManagerTemplate<UIManager>.instance.CloseUIPanel(this);
		}
	}
}
