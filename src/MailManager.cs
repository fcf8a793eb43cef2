/*
 * Keeps the latest page of the mail list sent by the server and re-requests it after mail events.
 * New mail, deletion, read marking and a successful attachment collection each re-request the
 * current page through SentSzMailInfo. They do so only once a first list reply has set mailResp.
 * ReceivedMailInfos stores each reply, recomputes the mail red point and refreshes MailPanel if it
 * is open. The page, sort and count helpers read mailResp without a null check, so they need that
 * first reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NetProtocol;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Config;
using UnityEngine;


public class myMailManagerCompare : IComparer<MailInfo>
{

    public int Compare(MailInfo x, MailInfo y)
    {
            // The 10,000 * 1000 factor makes state outweigh time. A higher state (unread, 2) sorts
            // before read (1), and within one state the larger time comes first.
            return ((y.state) - x.state) * 10000 * 1000 - (x.time - y.time) ;
    }
}

public class MailManager : ManagerTemplate<MailManager> {
    public NetProtocol.MailListResp mailResp;

    private int MAIL_STATUS_READ  = 1;     // 已读
    private int MAIL_STATUS_UNREAD = 2;   // 未读
    private int mPageMaxNum = 4;          //每页最大邮件数目

    public List<NetProtocol.MailInfo> nMailInfoList = new List<MailInfo>();

    protected override void OnInit ()
    {
        ProtocolManager.instance.AddProtocolListener((int)PROTOCOL_MSG.ID_MailNotifyInf, ReceivedNewMail);
        ProtocolManager.instance.AddProtocolListener((int)PROTOCOL_MSG.ID_MailListresp, ReceivedMailInfos);
        ProtocolManager.instance.AddProtocolListener((int)PROTOCOL_MSG.ID_MailDeleteResp, DeleteMailInfos);
        ProtocolManager.instance.AddProtocolListener((int)PROTOCOL_MSG.ID_MailgetAttachmentResp, GetMailAttachment);
        ProtocolManager.instance.AddProtocolListener((int)PROTOCOL_MSG.ID_MailMakeReadedResp, ReceivedReadMail);
        EventManager.instance.AddEventListener(EventManager.instance, "GET_HERO_INFO", SentMailInfo);
	}
	
	protected override void OnDispose ()
    {
        ProtocolManager.instance.RemoveProtocolListener((int)PROTOCOL_MSG.ID_MailNotifyInf, ReceivedNewMail);
        ProtocolManager.instance.RemoveProtocolListener((int)PROTOCOL_MSG.ID_MailListresp, ReceivedMailInfos);
        ProtocolManager.instance.RemoveProtocolListener((int)PROTOCOL_MSG.ID_MailDeleteResp, DeleteMailInfos);
        ProtocolManager.instance.RemoveProtocolListener((int)PROTOCOL_MSG.ID_MailgetAttachmentResp, GetMailAttachment);
        ProtocolManager.instance.RemoveProtocolListener((int)PROTOCOL_MSG.ID_MailMakeReadedResp, ReceivedReadMail);
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_HERO_INFO", SentMailInfo);
	}
    /// <summary>
    /// Re-requests the list only when the attachment reply reports result 0.
    /// </summary>
    private void GetMailAttachment(params System.Object[] args) {
        MailGetattachmentResp resp = args[1] as MailGetattachmentResp;
        if (resp.result == 0) {
            if (mailResp != null)
            {
                SentSzMailInfo(mailResp.curpage);
            }
        }
    }

    /// <summary>
    /// 设置邮件的已读发送
    /// </summary>
    /// <param name="args"></param>
    public void ReceivedReadMail(params System.Object[] args)
    {
        if (mailResp != null)
        {
            SentSzMailInfo(mailResp.curpage);
        }
    }

    public void SentMailInfo(params System.Object[] args) {
    }


    public void SentSzMailInfo(int page)
    {
        MailListReq MailListReq = new MailListReq();
        MailListReq.type = 0;
        MailListReq.page = page;
        ProtocolManager.instance.SendMessage((int)PROTOCOL_MSG.ID_MailListReq, MailListReq);
    }

    private void ReceivedNewMail(params System.Object[] args) {
        if (mailResp != null) {
            SentSzMailInfo(mailResp.curpage);
        }
    }

    private void DeleteMailInfos(params System.Object[] args) {
        if (mailResp != null) {
            SentSzMailInfo(mailResp.curpage);
        }
    }

    private void ReceivedMailInfos(params System.Object[] args)
    {   
        // A reply with fewer than two arguments is ignored and leaves the previous mailResp in
        // place.
        if (args.Length > 1)
        {
            mailResp = args[1] as MailListResp;

            {
                int nUnReadMailNum = 0;
                for (int i = 0; i < mailResp.list.Length; ++i)
                {
                    if (mailResp.list[i].state != MAIL_STATUS_READ)
                    { //未读邮件统计
                        ++nUnReadMailNum;
                    }
                }

                RedPointEventData redData = new RedPointEventData(
                        RedPointEventData.FuncType.FET_MAIL, nUnReadMailNum);
                // 更新邮件红点
                ManagerTemplate<RedPointManager>.instance.updateFuncUnitNode(
                        (int)redData._FunctionType, redData.nData, true);
            }

            MailPanel j = (MailPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Mail/MailPanel");
            if (j) {
                j.resMail();
            }
        }
    }

    private void CopyInfo() { 
    }

    /// <summary>
    /// Ceiling of the list length over 4. For example, 9 mails give 8 / 4 + 1 = 3 pages. An empty
    /// list gives -1 / 4 + 1 = 1, because integer division truncates toward zero.
    /// </summary>
    public int getMaxPage() { 
    return  (mailResp.list.Length-1) / mPageMaxNum + 1 ;

    }
    /// <summary>
    /// Writes the sorted copy back into mailResp.list, so later getEMailInfos pages follow the
    /// comparer's order.
    /// </summary>
    public void RangInfo() { 
nMailInfoList =mailResp.list.ToList();
        myMailManagerCompare comp=new myMailManagerCompare();
        nMailInfoList.Sort(comp);
mailResp.list = nMailInfoList.ToArray();
    
    }
    public List<MailInfo> getEMailInfos(int page)
    {
        List<MailInfo> nList = new List<MailInfo>();
        for (int i = 0; i < mPageMaxNum; ++i)
        {
            // Pages are 1-based, so page 2 covers indices 4 to 7. The loop stops at the first
            // index past the end of the list.
            int nIndex = (page-1) * mPageMaxNum + i;
            if (nIndex < mailResp.list.Length)
            {
                nList.Add(mailResp.list[nIndex]);
            }
            else
            {
                break;
            }
        }
        return nList;
    }

    /// <summary>
    /// Counts only state 2, unlike the red point in ReceivedMailInfos, which counts every state
    /// other than 1.
    /// </summary>
    public int GetUnReadMailNum() {
        int num = 0;
        foreach (MailInfo info in mailResp.list) {
            if (info.state == MAIL_STATUS_UNREAD) {
                num++;
            }
        }
        return num;
    }
    
    
}
