/*
 * Drives a buff panel. UpdateBuffInfo resets every pooled BuffUnit slot, drops buffs whose config
 * says they are hidden, then turns on and fills up to seven slots. ShowBuffDes fills or hides the
 * single description box. The toggle and close buttons wired in Start show or hide the list and
 * broadcast SHOW_BY_BUFFCLICK or HIDE_BY_BUFFCLICK through EventManager.
 */
using System.Collections.Generic;
using PrireLin.Managers;
using UnityEngine;

public class BuffInfoView : MonoBehaviour
{
    private void Start()
    {
        Pool.GetComponent<UIEventListener>(this.btnClose).onClick = new UIEventListener.VoidDelegate(this.OnClickedClose);
        Pool.GetComponent<UIEventListener>(this.btnShowBuff).onClick = new UIEventListener.VoidDelegate(this.OnClickedShowBuff);
    }

    private void OnClickedShowBuff(GameObject go)
    {
        // Toggles the list against its current hierarchy state, and the dispatched flag is true
        // whether the list opened or closed.
        this.objBuffListView.gameObject.SetActive(!this.objBuffListView.activeInHierarchy);
        EventManager.instance.DispatchEvent(EventManager.instance, "SHOW_BY_BUFFCLICK", new object[]
        {
            true
        });
    }

    private void OnClickedClose(GameObject go)
    {
        this.objBuffListView.gameObject.SetActive(false);
        this.Buffdescribe.gameObject.SetActive(false);
        EventManager.instance.DispatchEvent(EventManager.instance, "HIDE_BY_BUFFCLICK", new object[]
        {
            false
        });
    }

    public void UpdateBuffInfo(List<BuffData> buffdatalist)
    {
        foreach (BuffUnit buffUnit in this.buffUnitList)
        {
            buffUnit.ResetBuffUnit();
            buffUnit.gameObject.SetActive(false);
        }
        // Changes the caller's list: buffs with isShow == 0 are removed in place, so the caller
        // sees the filtered list afterwards.
        buffdatalist.RemoveAll((BuffData e) => e.infoCfg.isShow == 0);
        this.Buffdescribe.SetActive(false);
        // Caps visible slots at seven. For example, 10 shown buffs give shownCount 7, and slots 0
        // to 6 are activated only where buffUnitList is long enough.
        int shownCount = buffdatalist.Count;
        if (shownCount > 7)
        {
            shownCount = 7;
        }
        for (int i = 0; i < shownCount; i++)
        {
            if (this.buffUnitList.Count > i)
            {
                this.buffUnitList[i].gameObject.SetActive(true);
            }
        }
        // Reposition runs after activation so the grid lays out the slots just turned on.
        this.buffGrid.Reposition();
        // Fills a slot for every remaining buff while slots last, including slots past the 7 that
        // were turned on.
        for (int i = 0; i < buffdatalist.Count && i < this.buffUnitList.Count; i++)
        {
            this.buffUnitList[i].SetBuffUnit(buffdatalist[i]);
        }
        // With 5 or more buffs and a slot at shownCount, the fifth buff moves to slot shownCount and slot 4 is cleared and hidden.
        if (shownCount >= 5 && this.buffUnitList.Count > shownCount)
        {
            if (this.buffUnitList.Count > shownCount)
            {
                this.buffUnitList[shownCount].gameObject.SetActive(true);
            }
            this.buffGrid.Reposition();
            this.buffUnitList[shownCount].SetBuffUnit(buffdatalist[4]);
            this.buffUnitList[4].ResetBuffUnit();
            this.buffUnitList[4].gameObject.SetActive(false);
        }
        this.scrollView.Press(true);
    }

    /// <summary>
    /// Shows the description box only when isShow is true and des is given; any other combination
    /// hides it. The type label puts the localized TITLE_TYPE text in front of des.buffType.
    /// </summary>
    public void ShowBuffDes(bool isShow, BuffDes des = null)
    {
        if (isShow && des != null)
        {
            this.Buffdescribe.SetActive(true);
            this.txtBuffName.text = des.buffName;
            this.txtBuffType.text = OTManager.instance.GetOT("TITLE_TYPE", new string[]{}) + des.buffType;
            this.txtBuffDes.text = des.buffDes;
            this.txtBuffLeftTime.text = des.buffLeftTime;
        }
        else
        {
            this.Buffdescribe.SetActive(false);
        }
    }

    /// <summary>
    /// Pre-built slot views; their count limits how many buffs can be filled, whatever the
    /// seven-slot cap.
    /// </summary>
    public List<BuffUnit> buffUnitList;

    public UIGrid buffGrid;

    public GameObject Buffdescribe;

    public UILabel txtBuffName;

    public UILabel txtBuffType;

    public UILabel txtBuffDes;

    public UILabel txtBuffLeftTime;

    public UISprite spBG;

    public GameObject objBuffListView;

    public UIButton btnClose;

    public UIButton btnShowBuff;

    public UIScrollView scrollView;
}
