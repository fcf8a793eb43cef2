/*
 * Lists one line of a dungeon chapter and asks to move the player to it. UpdateLineInfo must run
 * before a click or IsCurrent, since both read curInfo. It labels the entry with the 1-based line
 * number and disables the button for the line the player is on. A click sends a transfer
 * notification with the chapter and line, then closes the dungeons panel.
 */
using NetProtocol;
using UnityEngine;

public class LineUnit : MonoBehaviour
{
    public UILabel txtLineTitle;
    public UIButton btnUnit;
    private LineInfo curInfo;
    private int curChapter;
    
	// Use this for initialization
	void Start () {
        Pool.GetComponent<UIEventListener>(this.btnUnit).onClick = new UIEventListener.VoidDelegate(this.OnClickLine);
	}
    
    private void OnClickLine(GameObject go)
    {
        if (this.IsCurrent)
            return;

        DungeonMainLineTransferReq req = new DungeonMainLineTransferReq();
        req.chapter = (short)this.curChapter;
        req.line = curInfo.line;
        PureMVC.Patterns.Facade.Instance.SendNotification(DungeonsCommand.NAME, req,"DUNGEONS_TRANS");
        UIManager.instance.CloseUIPanel("UI/Prefab/Dungeons/DungeonsPanel");
    }

    public void UpdateLineInfo(LineInfo info, int chapter)
    {
        this.curInfo = info;
        this.curChapter = chapter;
        this.btnUnit.isEnabled = !this.IsCurrent;
        string title = !this.IsCurrent ? string.Empty : "(当前)";
        this.txtLineTitle.text = (info.line + 1).ToString() + "线" + title;
    }

    public bool IsCurrent
    {
        get
        {
            return this.curInfo.line + 1 == TownModule.GetMapLineName();
        }
    }
}
