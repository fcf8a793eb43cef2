/*
 * Hosts the mail list page. It asks MailManager for a page, and resMail rebuilds the rows from
 * MailManager.mailResp, reusing MailBT instances by index and reselecting the last clicked mail or
 * else the first one. Rows call back into clickMailBT, SetSelect and UpdateToggleFx, and the panel
 * keeps the take-attachments button in step with which rows are chosen or selected. Batch delete
 * and batch take collect the chosen rows through UpdateAllXuz and send MAIL_DELETE or
 * MAIL_GET_ATTACH to MailCommand; delete first asks for confirmation when any chosen mail has
 * attachments. Paging resets the choose-all state before it requests another page.
 */
using UnityEngine;
using System.Collections.Generic;
using NetProtocol;
using PureMVC.Patterns;
using PrireLin;
using PrireLin.Buff;
using PrireLin.Managers;
using PrireLin.Character;
using PrireLin.Files;
using PrireLin.Managers.Helper;

public class MailPanel : Panel
{
    #region instance property

    public GameObject				dragPanelObj;			//邮件列表底板
    public GameObject 				dragButtonTemplate;		//邮件列表item模板

    public UILabel 					txtMailTitle; 			//当前邮件标题
    public UILabel 					txtMailContent; 		//当前邮件内容
    public UISprite 				spItem; 				//当前邮件附件图标
    public UISprite 				spState; 				//当前邮件阅读状态图标

    private float					height;
    /// <summary>
    /// Id of the last clicked mail; resMail uses it to reselect that mail after the list refreshes.
    /// </summary>
    private long 					mail_Id;

    public GameObject 				btnTake; 				//提取按钮
    public GameObject 				ShowObj; 				//显示邮件内容的面板
    public UILabel 					txtUnreadMailNum; 		//新邮件数量

    public UILabel 					nPageLab; 				//邮件页数

    public GameObject 				nSelectObje; 			//选中框

    public UIButton 				nChooseAllBt; 			//全选按钮
    /// <summary>
    /// Choose-all toggle state; page changes reset it to false.
    /// </summary>
    private bool					isChooseAll;
    public UISprite 				nClickAllSp; 			//全选框

    public UIButton 				nDeleteBt; 				//删除按钮
    public UIButton 				nGetAddGoodsBt; 		//提取附件物品按钮

    public ClonePrefab				nCloneCheck;			//回收确定界面

    #endregion

    #region instance properties

    /// <summary>
    /// Last page response read from MailManager; while it is null, OnAddPage and OnLessPage do
    /// nothing.
    /// </summary>
    private MailListResp 			mailRespInfo;
    /// <summary>
    /// Row components indexed by their position on the current page; rows past the page length stay
    /// hidden with null info.
    /// </summary>
    private List<MailBT>			mailBTlist 				= new List<MailBT>();
    /// <summary>
    /// One-based page number, overwritten by the response's curpage in resMail.
    /// </summary>
    private int 					mCurPage 				= 1;
    /// <summary>
    /// Scratch list that UpdateAllXuz rebuilds before every batch action.
    /// </summary>
    private List<MailInfo>			XuzMailList 			= new List<MailInfo>();
    #endregion

    #region instance methods 

    /// <summary>
    /// 全选或取消全选
    /// </summary>
    private void ChooseAllbt(GameObject go)
    {
    	isChooseAll 			= !isChooseAll;
    	nClickAllSp.gameObject.SetActive(isChooseAll);
    	SetAllItemToggle(isChooseAll);
    }

    protected override void _Init()
    {
    	// Only requests page 1; rows appear when resMail runs with the response.
    	ManagerTemplate<MailManager>.instance.SentSzMailInfo(1);
    	Pool.GetComponent<UIEventListener>(nChooseAllBt).onClick 		= ChooseAllbt;
    	Pool.GetComponent<UIEventListener>(nDeleteBt).onClick 			= _DeleteMailS;
    	Pool.GetComponent<UIEventListener>(nGetAddGoodsBt).onClick 		= takeItem;
        
        MailBT 			mailScript 												= dragButtonTemplate.GetComponent<MailBT>();
        // The template is only cloned and is never shown itself.
        dragButtonTemplate.SetActive(false);
        mCurPage 															= 1;
    }

    public void clickMailBT(MailInfo mail)
    {
        // Hides every row's attachment slots before the clicked row shows its own.
        ClearItem();
        mail_Id 							= mail.id;
    }

    public void SetSelect(Vector3 pos , MailBT _mail)
    {
    	nSelectObje.transform.localPosition = pos;
    	
    	// Runs before isSelect is set below, so a row that was not selected becomes chosen; once
    	// it is selected, later unchoose calls leave it chosen.
    	_mail.SetStatusByAll(true);
    	
    	bool isClick						= false;
    	// With choose-all on, the take button keeps its choose-all state, and the other rows keep
    	// their choice.
    	if(!isChooseAll)
    	{
    		if(_mail.info != null)
    		{
	    		isClick 						= (_mail.info.attachments.Length > 0) == true;
    		}
    		
    		nGetAddGoodsBt.gameObject.SetActive(isClick);
    	}
    	
    	foreach(MailBT item in mailBTlist)
    	{
    		if(item != _mail)
    		{
				item.isSelect 											= false;
				if(!isChooseAll)
				{
					item.SetStatusByAll(false);
				}
			}
			else
			{
				item.isSelect 											= true;
			}
    	}
    }

    public void OnAddPage()
    {
        if (mailRespInfo != null)
        {
            // totalpage bounds the page number; on the last page the call does nothing.
            if (mCurPage < mailRespInfo.totalpage)
            {
            	SetAllItemToggle(false);
            	isChooseAll 											= false;
            	nClickAllSp.gameObject.SetActive(false);
                ++mCurPage;
                // Only requests the page; the list changes when resMail runs with the response.
                ManagerTemplate<MailManager>.instance.SentSzMailInfo(mCurPage);
            }
        }
    }

    public void OnLessPage()
    {
        if (mailRespInfo != null)
        {
            if (mCurPage > 1)
            {
                SetAllItemToggle(false);
            	isChooseAll 											= false;
            	nClickAllSp.gameObject.SetActive(false);
                --mCurPage;
                ManagerTemplate<MailManager>.instance.SentSzMailInfo(mCurPage);
            }
        }
    }

    public void UpdateToggleFx()
    {
        // Shows the take button when at least one chosen row has attachments; three chosen mails
        // where only one has attachments still show it.
        bool shouldShow				= false;
    	for(int i = 0; i < mailBTlist.Count; i++)
        {
        	if(mailBTlist[i].info != null && mailBTlist[i].isChoose)
        	{
		        if(mailBTlist[i].info.attachments.Length > 0)
		        {
		        	shouldShow 		= true;
		        	break;
		        }
	        }
        }
        nGetAddGoodsBt.gameObject.SetActive(shouldShow == true);
    }
    
    private void SetAllItemToggle(bool togglez)
    {
        bool shouldShow				= false;
        // Choosing all shows the take button if any row on the page has attachments; unchoosing
        // keeps it only when the selected row has attachments.
        if(togglez)
    	{
	    	for(int i = 0; i < mailBTlist.Count; i++)
	        {
	        	if(mailBTlist[i].info != null)
	        	{
			        if(mailBTlist[i].info.attachments.Length > 0)
			        {
			        	shouldShow 		= true;
			        	break;
			        }
		        }
	        }    		
    	}
    	else
    	{
    		for(int i = 0; i < mailBTlist.Count; i++)
	        {
	        	if(mailBTlist[i].info != null && mailBTlist[i].isSelect == true)
	        	{
			        if(mailBTlist[i].info.attachments.Length > 0)
			        {
			        	shouldShow 		= true;
			        	break;
			        }
		        }
	        }
    	}
    	
    	// Selected rows ignore SetStatusByAll, so the selected mail keeps its choice either way.
    	foreach(MailBT item in mailBTlist)
    	{
    		item.SetStatusByAll(togglez);
    	}
    	
    	nGetAddGoodsBt.gameObject.SetActive(shouldShow == true);
    }

    private void ClearItem()
    {
        for (int i = 0; i < mailBTlist.Count; i++)
        {
        	mailBTlist[i].ClearItem();
		}
    }

    public void resMail()
    {
        // Hides and empties all rows first, so a shorter page leaves no stale rows behind.
        clear();
        mailRespInfo 								= ManagerTemplate<MailManager>.instance.mailResp;
        if (mailRespInfo == null)
            return;

        mCurPage 									= mailRespInfo.curpage;
        nPageLab.text 								= mCurPage.ToString() + "/" + mailRespInfo.totalpage.ToString();
        int num 									= mailRespInfo.unread;
        txtUnreadMailNum.text 						= OTManager.instance.GetOT("MAIL_UNREAD_MAIL_NUM", new string[1] { num.ToString() });

        // An empty page hides the detail view and the selection frame.
        if (mailRespInfo.list.Length <= 0)
        {
            ShowObj.SetActive(false);
            nSelectObje.SetActive(false);
            return;
        }

        for (int i = 0; i < mailRespInfo.list.Length; ++i)
        {
            // Row i is filled with list entry i; the reselect loop below relies on this when it
            // indexes mailBTlist with i.
            createMailBT(mailRespInfo.list[i] , i);
        }

        if (mailBTlist.Count > 0 && mailRespInfo.list.Length > 0)
        {
            ShowObj.SetActive(true);
            nSelectObje.SetActive(true);
            bool isFirst 							= true;
            for (int i = 0; i < mailRespInfo.list.Length; i++)
            {
                if (mailRespInfo.list[i].id == mail_Id)
                {
                	nSelectObje.transform.localPosition 	= mailBTlist[i].gameObject.transform.localPosition;
                    mailBTlist[i].OnClick();
                    isFirst 								= false;
                    break;
                }
            }
            // When the last clicked mail is not on this page, the first row is selected instead.
            if (isFirst)
            {              
            	nSelectObje.transform.localPosition 	= mailBTlist[0].gameObject.transform.localPosition;
                mailBTlist[0].OnClick();
            }
        }
        else
        {
            ShowObj.SetActive(false);
            nSelectObje.SetActive(false);
        }
    }

    private void clear()
    {
        for (int i = 0; i < mailBTlist.Count; i++)
        {
            mailBTlist[i].gameObject.SetActive(false);
            mailBTlist[i].clear();
        }
    }

    public void ClosePlane()
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Mail/MailPanel");
    }

    //创建一个邮件mailbt
    private void createMailBT(NetProtocol.MailInfo mi , int numId)
    {
    	int i 														= mailBTlist.Count;
        Vector3 pos 												= dragButtonTemplate.transform.localPosition;
        // Rows stack downward 119 units apart from the template; index 2 sits 238 units below it.
        pos.y 														= pos.y - 119 * numId;

        GameObject obj 												= null;
        MailBT mailbt 												= null;

        // Clones the template only when no row exists at this index yet; otherwise the existing
        // row is reused.
        if (mailBTlist.Count <= numId)
        {
            obj 													= (GameObject)Instantiate(dragButtonTemplate);
            mailbt 													= obj.GetComponent<MailBT>();
            mailBTlist.Add(mailbt);
        }
        else
        {
            obj 													= mailBTlist[numId].gameObject;
            mailbt 													= mailBTlist[numId];
        }

        obj.SetActive(true);
        obj.transform.parent 										= dragPanelObj.transform;
        obj.transform.localPosition 								= pos;
        obj.transform.localScale 									= dragButtonTemplate.transform.localScale;
        mailbt.setInfo(mi);
    }

		private List<long> XuzMailID
		{
			get
			{
				// Built fresh from XuzMailList on each read, so it follows the latest
				// UpdateAllXuz.
				List<long> nRList								= new List<long>();
				
				foreach(MailInfo nInfo in XuzMailList)
				{
					nRList.Add(nInfo.id);
				}
				return nRList;
			}
		}
		
		private void ShowTiShi(){
			TiShiView tip =(TiShiView) nCloneCheck.instance;
			// Confirm deletes the mails and hides the dialog; cancel only hides it.
			tip.setEvent(ConfirmDeCom,CloseDecom);
			tip.setBtName("确 定","取 消",0,0,1,string.Empty,string.Empty);
			tip.setDec("勾选的邮件中含有[00ff00]附件[-]尚未领取是否确定删除？", 0, 0);
			nCloneCheck.SetActive(true);
		}
		
		private void ConfirmDeCom( GameObject obj ){
			deleteMail();
			nCloneCheck.SetActive(false);
		}
		
		
		private void CloseDecom( GameObject obj ){
			nCloneCheck.SetActive(false);
		}
		//批量删除邮件
    private void _DeleteMailS( GameObject go )
    {
			UpdateAllXuz();
			
			// When nothing is chosen, no request is sent and no dialog opens.
			if(XuzMailList.Count <= 0) return;
			
			for(int i = 0; i < XuzMailList.Count; ++i)
			{
				// Any chosen mail with attachments brings up the confirmation instead of deleting.
				if( XuzMailList[i].attachments.Length > 0 )
				{
					ShowTiShi();
					return;
				}
			}
			
			deleteMail();
    }
		
		//删除邮件
    private void deleteMail()
    {
		  // Rebuilds the chosen list again, so a delete confirmed later uses the choices at
		  // confirm time.
		  UpdateAllXuz();

			// Clears the detail labels before the delete request is sent.
			txtMailTitle.text = string.Empty;
			txtMailContent.text = string.Empty;
			spItem.spriteName = string.Empty;
			spState.gameObject.SetActive(false);

			MailDeleteReq req = new MailDeleteReq();
			req.mail_id = XuzMailID.ToArray();
			Facade.Instance.SendNotification(MailCommand.NAME, req, "MAIL_DELETE");
    }
		
		//领取附件
    private void takeItem(GameObject go)
    {
    	// Sends the ids of every chosen row together in one request.
    	UpdateAllXuz();
    	
    	BatchMailGetattachmentReq req 				= new BatchMailGetattachmentReq();
		req.mail_ids 								= XuzMailID.ToArray();
		Facade.Instance.SendNotification(MailCommand.NAME, req, "MAIL_GET_ATTACH");
		
		
    }

		private void UpdateAllXuz()
		{
			XuzMailList.Clear();
			foreach(MailBT item in mailBTlist)
			{
				// Rows cleared for a shorter page have null info and are skipped.
				if(item.info != null && item.isChoose)
				{
					XuzMailList.Add(item.info);
				}
			}
		}
		
    #endregion

}
