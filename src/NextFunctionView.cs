/*
 * Lists features the player has not unlocked. _FunPanel splits '#'-joined ids, and SetInfo fills
 * the item slots in order, then shows the player level and repositions the grid.
 */
using UnityEngine;
using System.Collections.Generic;

using PrireLin.Managers;

public class NextFunctionView : Panel
{
    /// <summary>
    /// 功能解锁item
    /// </summary>
    public List<NextFunctionItem> nFunctionSp;

    public UIButton nCloseBt;
    public UILabel nLvtxt;
    public UIGrid nGrid;
    // Use this for initialization
    void Start()
    {
        Pool.GetComponent<UIEventListener>(nCloseBt).onClick = OnClose;
    }

    void OnClose(GameObject go)
    {
        UIManager.me.CloseUIPanel(this);
    }
    public override void _FunPanel(string funType)
    {

        if (funType != null)
        {
            string[] strs = funType.Split( '#');
            List<string> mids = new List<string>();
            foreach (string s in strs)
            {
                mids.Add(s);
            }
            // Drops the last piece, the empty one after a trailing '#': "3#7#" leaves 3 and 7.
            mids.RemoveAt(mids.Count-1);
            SetInfo(mids);
        }
    }


    private void SetInfo(List<string> mids)
    {
        foreach (NextFunctionItem item in nFunctionSp)
        {
            item.gameObject.SetActive(false);
        }


        List<int> temp = new List<int>();
        int i;
        for (i = 0; i < mids.Count; i++)
        {
            // Each id must parse as an integer, as int.Parse throws otherwise.
            temp.Add( int.Parse(mids[i]));
        }
        int count = 0;

        for (int k = 0; k < temp.Count; k++)
        {
            // Only locked features take slots, and once every nFunctionSp slot is used the
            // remaining ids are skipped.
            if (PlayerManager.instance.isOpenUI(temp[k]) == false && nFunctionSp.Count > count)
            {
                nFunctionSp[count].setInfo(PlayerManager.instance.GetFuncOpenCfg(temp[k]).icon, PlayerManager.instance.GetFuncOpenCfg(temp[k]).itemDesc);
                nFunctionSp[count].gameObject.SetActive(true);
                count++;
            }
        }
         nLvtxt.text = PlayerManager.me.lv.ToString();
        nGrid.Reposition();
    }

    
}
