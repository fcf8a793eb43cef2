/*
 * Fills the teleport panel. It first hides and clears every button, then fills the next button for
 * each transfer entry whose npcId matches the current NPC template's ID. Each filled button gets
 * the entry's name, the NpcManager NPC ID and the transfer ID, and entries beyond the array length
 * are skipped.
 */
using UnityEngine;
using Config;

public class TransmitPlane : Panel
{
    	public TransmitBT[] TransmitBt = new TransmitBT[12];

	protected override void _Init() {
		UpdatePlane();
    }

    public void UpdatePlane() {
        setPanel(ManagerTemplate<NpcManager>.instance.getNpcTransfer());
    }
	
	public void ClosePanle()
	{
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Npc/TransmitPanel");
	}
	
	void setPanel(NpcTransferTbl te)
	{
		if(te == null)
			return;
		clearEvent();
		int index = 0;
		NpcTemplate nt = ManagerTemplate<NpcManager>.instance.getNpcTemplate();
		// With no current NPC template, all buttons stay hidden.
		if (nt == null) return;
		int npcId = nt.npcDocId;
		// The template ID selects table entries, while this NpcManager ID is what each button
		// sends as the request parameter.
		int NpcId = (int)ManagerTemplate<NpcManager>.instance.NpcId;
		for(int i=0; i<te.data.Count; i++)
		{
			NpcTransferData nsf = te.data[i];
			if(npcId == nsf.npcId)
			{
			 setBT(index++, nsf.name, NpcId, nsf.transferId);
			}
		}
	}
	
	void setBT(int num, string keyName, int npcId, int eventId)
	{
		if(num >= TransmitBt.Length)
			return;
		TransmitBt[num].text.text = keyName;
		TransmitBt[num].NpcId = npcId;
		TransmitBt[num].eventId = eventId;
		TransmitBt[num].gameObject.SetActive(true);
	}
	
	public void clearEvent()
	{
		for(int i=0; i<TransmitBt.Length; i++)
		{
			TransmitBt[i].gameObject.SetActive(false);
			TransmitBt[i].text.text = "";
			TransmitBt[i].NpcId = 0;
			TransmitBt[i].eventId = 0;
		}
	}
}
