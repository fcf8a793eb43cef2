/*
 * Drives one row of the mail list and the detail view for the mail that row holds. MailPanel
 * creates the rows, fills them through setInfo, and calls clear or ClearItem when the page
 * changes. setInfo builds and places one item slot per attachment and then renders the text
 * through setMail. OnClick hands the mail back to the panel for selection and shows this row's
 * attachment slots; for a mail with no attachments that is not yet in state 1, it also sends a
 * read request. isChoose marks the row for batch actions and isSelect marks the current row; a
 * selected row ignores choose toggles.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using NetProtocol;
using PureMVC.Patterns;

public class MailBT : MonoBehaviour
{
    public GameObject			nTipsObj;
    public UIScrollView			nScrollView;
    public UIScrollView 		contentScrollView;
    public MailPanel			parentPanel;
    public UILabel 				titleUI;
    public UILabel 				mainUI;
    public UILabel 				nAttachLabel;
    public UISprite				stateUI;
    public UISprite				itemUI;
    public UISprite				itemColorUI;
    public UILabel 				itemNameUI;
    public UISprite				readUI;
    public UISprite				unReadUI;
    public UILabel 				DayUIBT;
    public UILabel 				titleUIBT;
    public GameObject 			TiQuBt;
    public GameObject 			DeleteBt;
    public UIButton				nGotoBuyBackViewbt;
    public UIButton				nChooseToggle;
    /// <summary>
    /// Marks the row for batch delete or attachment taking; MailPanel collects every row with this
    /// set and non-null info.
    /// </summary>
    public bool					isChoose;
	/// <summary>
	/// Set by MailPanel.SetSelect, true only on the clicked row; while it is true, ClickChooseBt
	/// and SetStatusByAll leave isChoose unchanged.
	/// </summary>
	public bool 				isSelect;
    public UISprite 			nClickSp;
    public GameObject 			nGoodsPos;
    //
    private string 				itemName 				= string.Empty;
    private long 				itemID;
    public MailInfo 			info;
    private InvGameItem			attachmentItem;
	
	/// <summary>
	/// Attachment count from the last setInfo; ClearItem uses it so that only the slots for this
	/// mail are shown, not extra pooled slots.
	/// </summary>
	private int					mNumItem;
	
	/// <summary>
	/// Attachment slots are kept across setInfo calls and reused by index, so this list only grows.
	/// </summary>
	private List<CommonItemSlot>mItemSlotList 			= new List<CommonItemSlot>();
    
    /// <summary>
    /// Single summary slot, created for the first mail with attachments and hidden for mails
    /// without any.
    /// </summary>
    private CommonItemSlot		nCommonItemPos;
    
    //
    void Start()
    {
    	Pool.GetComponent<UIEventListener>(nGotoBuyBackViewbt).onClick 	= GotoBuyBack;
        Pool.GetComponent<UIEventListener>(nChooseToggle).onClick 		= ClickChooseBt;
    }
    
    private void GotoBuyBack(GameObject go)
    {
    	ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/BackPack/RoleComPanel", true, "22");
    }
    
    private void ClickChooseBt(GameObject go)
    {    	
    	// The selected row stays chosen, so clicking its toggle does nothing.
    	if(!isSelect)
        {
        	isChoose 					= !isChoose;
        	nClickSp.gameObject.SetActive(isChoose);
        	// Lets the panel recompute whether the take-attachments button should show.
        	parentPanel.UpdateToggleFx();
        }
    }
    
    public void SetStatusByAll(bool _isChoose)
    {
    	if(!isSelect)
    	{
	    	isChoose 					= _isChoose;
	        nClickSp.gameObject.SetActive(_isChoose);
		}        
    }
    
    public void OnClick()
    {
        parentPanel.clickMailBT(info);
        // Places the selection frame at the row position shifted by (+125, -18); a row at (0,
        // -238) puts the frame at (125, -256).
        parentPanel.SetSelect(this.gameObject.transform.localPosition - new Vector3(-125, 18, 0f) , this);
        // clickMailBT has just hidden every row's slots, so after this only the first mNumItem
        // slots of this row are visible.
        ClearItem(true);
        setMail();
        
        // Mails with attachments are not marked read here, and mails already in state 1 do not
        // send the request again.
        if((info.attachments.Length == 0) && (info.state != 1))
        {
        	MailReadReq nReq = new MailReadReq();
        	nReq.mail_id = info.id;
        	Facade.Instance.SendNotification(MailCommand.NAME, nReq , "MAIL_OPEN");
        }
        
        nScrollView.ResetPosition();
    }

    public void setInfo(MailInfo mi)
    {
        info 							= mi;
        Config.Goodscfg tempGoodsCfg 	= null;
        itemID 							= 0;
        
        nScrollView.ResetPosition();

       	//邮件处理
		for(int i = 0; i < mItemSlotList.Count; ++i)
		{
			// Hides all pooled slots first, so slots left over from a mail with more attachments
			// do not stay visible.
			mItemSlotList[i].gameObject.SetActive(false);
		}
        
		mNumItem = mi.attachments.Length;
		
		for(int i = 0; i < mi.attachments.Length; ++i)
		{
			Vector3 cSlotPos			= itemUI.gameObject.transform.localPosition;
			// Slots run rightward 110 units apart, starting at itemUI; the third attachment sits
			// at itemUI.x + 220.
			cSlotPos.x += i * 110f;
			
			if(mItemSlotList.Count <= i)
			{
				mItemSlotList.Add(ManagerTemplate<UIManager>.instance.createItemSlot(itemUI.gameObject, UIManager.ObjectType.OT_ITEM));
       			// Lets drags that start on the slot button scroll the containing view.
       			mItemSlotList[mItemSlotList.Count - 1].btnSlot.gameObject.AddComponent<UIDragScrollView>();
        		mItemSlotList[mItemSlotList.Count - 1].tipsPlace = nTipsObj;
			}
        
        	InvGameItem nItem 			= new InvGameItem(mi.attachments[i].info);
        	CommonItem commonItem 		= new CommonItem();
        	commonItem.item 			= nItem;
        	commonItem.tipsPos 			= new Vector3(302,-77, 1);
        	mItemSlotList[i].UpdateCommonItemSlot(commonItem);
        	mItemSlotList[i].txtItemName.gameObject.SetActive(false);
        	mItemSlotList[i].txtItemNum.text 					= mi.attachments[i].num.ToString();
        	mItemSlotList[i].gameObject.SetActive(true);        	
        	mItemSlotList[i].gameObject.transform.localPosition = cSlotPos;
			
			
		}
        
        
        
        
        if(mi.attachments.Length > 0)
        {
            // Only the first attachment sets the icon, name and color that setMail shows.
            tempGoodsCfg 	= ManagerTemplate<ItemManager>.instance.GetGoodsCfg(mi.attachments[0].gid);
            if (tempGoodsCfg != null)
            {
                attachmentItem 							= new InvGameItem(tempGoodsCfg.id, 0, 0);
                itemName 									= tempGoodsCfg.icon;
                itemID 										= mi.attachments[0].id;
            }
            else
            {
                itemName 									= string.Empty;
                itemID 										= 0;
                // With no config, the title is replaced by an error message, which setMail then
                // shows in both title labels.
                info.tilte 									= "邮件报错了Sorry，附件不存在";
            }

					if(nCommonItemPos == null)
					{
						nCommonItemPos = ManagerTemplate<UIManager>.instance.createItemSlot(nGoodsPos, UIManager.ObjectType.OT_ITEM);
						nCommonItemPos.gameObject.transform.localPosition = nGoodsPos.transform.localPosition;
					}
					
					nCommonItemPos.gameObject.SetActive(true);
					// Shows the summary slot with the number of attachments as its count.
					nCommonItemPos.UpdateSlotWithNum(3070007, Vector3.zero, mi.attachments.Length);
        }
		else
		{
			itemName 									= string.Empty;
			attachmentItem 							= null;
			if(nCommonItemPos != null)
				nCommonItemPos.gameObject.SetActive(false);
		}
        setMail();
    }

    public void clear()
    {
        // Leaves the row empty; MailPanel skips rows with null info in its loops, and setMail
        // returns early for them.
        info 							= null;
        itemID 							= 0;
        itemName 						= string.Empty;

      	ClearItem();
    }
    
    public void ClearItem(bool isShow = false)
    {
		for(int i = 0; i < mItemSlotList.Count; ++i)
		{
			// With isShow false every slot hides; with true, only the slots below mNumItem show.
			mItemSlotList[i].gameObject.SetActive(isShow && i < mNumItem);
		}
	}

    public void setMail()
    {
        if (info == null)
            return;
        		
        titleUI.text 									= info.tilte;
        mainUI.text 									= info.content;
        if(info.attachments.Length > 0)
		{
			nAttachLabel.text							= "附件X" + info.attachments.Length;
		}
		else
		{
			nAttachLabel.text							= string.Empty;
		}
        contentScrollView.ResetPosition();
        
        if(info.repurchase_status == 1)
		{
			nGotoBuyBackViewbt.gameObject.SetActive(true);
		}
		else
		{
			nGotoBuyBackViewbt.gameObject.SetActive(false);
		}
		
        // Days left are shown as 30 plus the whole days from now to info.time, and integer
        // division truncates toward zero. A mail time 172800 seconds before now gives hour -48,
        // day -2 and a label of 28. A time 90000 seconds before now gives hour -25, day -1 and a
        // label of 29.
        long timepass 									= info.time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
        int hour 										= (int)(timepass / 3600);
        int min 										= (int)((timepass - hour * 3600) / 60);
        int sec 										= (int)((timepass - hour * 3600) % 60);
        int day 										= hour / 24;

        day 											= 30 + day;
        DayUIBT.text 									= day.ToString();

        titleUIBT.text = info.tilte;

        // In state 1, stateUI is left as it is; any other state hides it.
        if (info.state == 1)
        {
            readUI.gameObject.SetActive(true);
            unReadUI.gameObject.SetActive(false);
        }
        else
        {
            stateUI.gameObject.SetActive(false);
            unReadUI.gameObject.SetActive(true);
            readUI.gameObject.SetActive(false);
        }

        itemUI.spriteName 								= itemName;
        // Compared with string.Empty, so a null itemName would take the else branch and read
        // attachmentItem.
        if (itemName == string.Empty)
        {
            // Hides the whole attachment block, which is the parent of itemUI.
            itemUI.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            itemUI.transform.parent.gameObject.SetActive(true);
            // attachmentItem is set in setInfo together with a non-empty itemName.
            itemNameUI.text 							= attachmentItem.itemcfg.goodsName;
            itemNameUI.color 							= attachmentItem.color;
            itemColorUI.color 							= attachmentItem.color;
        }
    }
}
