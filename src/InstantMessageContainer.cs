/*
 * Holds a set of message slots cloned from a template under a grid, plus a list of messages
 * indexed by slot number. Build creates the slots once, guarded by isBuilt, and gives each slot a
 * back-reference and its index. Fill hides and clears every slot and then fills one slot per
 * message, up to the slot count, refreshing each slot's display. RefreshMsgList fills from the
 * manager's list without clearing first and then raises a list-update event. Replace and
 * GetMessage are the slot-indexed access used by the slots.
 */
using PrireLin.Extensions;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using UnityEngine;
public class InstantMessageContainer  : MonoBehaviour
{
    private Boolean isBuilt = false;
    public UnityEngine.GameObject template;
    public Int32 maxMsgCount = 10;
    public UIPanel Container;
    public UIGrid grid;

    public Int32 spacing = 50;
    public Int32 padding = 10;

    private List<InstantMessage> mInMessages = new List<InstantMessage>();
    /// <summary>
    /// Pads the backing list with nulls up to maxMsgCount so any index below it is valid. The list
    /// never shrinks if maxMsgCount later drops.
    /// </summary>
    public List<InstantMessage> inmessages
    {
        get
        {
            while (mInMessages.Count < maxMsgCount)
            {
                mInMessages.Add(null);
            }
            return mInMessages;
        }
    }

    private List<GameObject> messageSlot = new List<GameObject>();
    private List<InstantMessageSlot> slotlist = new List<InstantMessageSlot>();

    public InstantMessage GetMessage(int slot)
    {
        // Goes through inmessages first so the list is padded. An index past the end returns null
        // instead of throwing, but a negative index throws.
        return slot >= inmessages.Count ? null : mInMessages[slot];
    }

    /// <summary>
    /// Returns the message previously in the slot. For a slot at or beyond maxMsgCount nothing is
    /// stored and the given message comes straight back.
    /// </summary>
    public InstantMessage Replace(Int32 slot, InstantMessage message)
    {
        if (slot < maxMsgCount)
        {
            InstantMessage oldMessage = inmessages[slot];
            mInMessages[slot] = message;
            return oldMessage;
        }
        else
        {
            return message;
        }
    }

    void Start()
    {
    }

    /// <summary>
    /// Same as Build but sized by the current maxMsgCount and without the isBuilt check.
    /// </summary>
    private void BuildMsgList()
    {
        if (this.template != null)
        {
            for (Int32 i = 0; i < this.maxMsgCount; i++)
            {
                GameObject go = NGUITools.AddChild(this.grid.gameObject, this.template);
                InstantMessageSlot instantMessageSlot = go.GetComponent<InstantMessageSlot>();
                if (instantMessageSlot != null)
                {
                    instantMessageSlot.messageContainer = this;
                    instantMessageSlot.slot = i;
                    this.slotlist.Add(instantMessageSlot);
                }
                go.SetActive(false);
                // isBuilt is set inside the loop, so a size of 0 leaves it false and a later Build
                // can still run.
                this.grid.Reposition();
                this.isBuilt = true;
            }
        }
    }

    public void RefreshMsgList()
    {
        if (isBuilt)
        {
            List<InstantMessage> msglist = ManagerTemplate<InstantMessageManager>.instance.messageList;
            for (Int32 i = 0; i < msglist.Count; ++i)
            {
                // Messages beyond the number of built slots are skipped.
                if (slotlist.Count > i)
                {
                    slotlist[i].gameObject.SetActive(true);
                    this.Replace(i, msglist[i]);
                }
            }
            EventManager.instance.DispatchEvent(EventManager.instance, "INSTANTMESSAGE_LIST_UPDATE");
        }
    }

    public void Build(Int32 size)
    {
        if (this.template != null && !isBuilt)
        {
            // Overwriting maxMsgCount also sets how far inmessages pads and how many slots
            // ClearMsgList nulls.
            this.maxMsgCount = size;
            for (Int32 i = 0; i < size; i++)
            {
                GameObject go = NGUITools.AddChild(this.grid.gameObject, this.template);
                InstantMessageSlot instantMessageSlot = go.GetComponent<InstantMessageSlot>();
                if (instantMessageSlot != null)
                {
                    instantMessageSlot.messageContainer = this;
                    instantMessageSlot.slot = i;
                    this.slotlist.Add(instantMessageSlot);
                }
                go.SetActive(false);
                this.grid.Reposition();
                this.isBuilt = true;
            }
        }
    }

    public void Fill(List<InstantMessage> msglist)
    {
        // An empty list only sends the show-panel notification and returns, leaving the current
        // slots as they are.
        if (msglist.Count == 0)
        {
            Facade.Instance.SendNotification("INSTANTMESSAGE_SHOW_PANEL");
            return;
        }
        if (isBuilt)
        {
            // Clearing first hides and nulls slots left over from an earlier, longer fill.
            ClearMsgList();
            for (Int32 i = 0; i < msglist.Count; i++)
            {
                if (slotlist.Count > i)
                {
                    slotlist[i].gameObject.SetActive(true);
                    this.Replace(i, msglist[i]);
                    this.slotlist[i].UpdateSlotInfo();
                }
            }
            this.grid.Reposition();
        }
    }
    public void ClearMsgList()
    {
        Int32 i;
        for (i = 0; i < maxMsgCount; ++i)
        {
            this.Replace(i, null);
        }
        foreach (InstantMessageSlot slot in slotlist)
        {
            // Resets each slot's accept button label to its default text before hiding the slot.
            slot.btnAccept.SetButtonLabel("同意", true);
            slot.gameObject.SetActive(false);
        }
    }

    public void Reply()
    {
    }
}
