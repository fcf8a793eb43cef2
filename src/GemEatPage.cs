/*
 * Collects a main gem id plus parallel lists of gem ids and counts. A click on startEatButton
 * sends them through the facade as a GoodsEatStoneReq under GemCommand.NAME and plays eattween.
 * One second later ClearPage resets the page; Start also runs ClearPage before hooking up the
 * button.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;

public class GemEatPage : MonoBehaviour
{
    public UIImageButton startEatButton;
    
    public UIPlayTween eattween;
    
    public UISprite maingemicon;
    public long maingemid;
    
    /// <summary>
    /// Parallel to eatgemnumlist: StartEating pairs entry i of each list, so the count list must be
    /// at least as long as this one.
    /// </summary>
    public List<long> eatgemlist = new List<long>();
    public List<int> eatgemnumlist = new List<int>();
    public List<UISprite> eatgemicon = new List<UISprite>();
    
	
	void Start ()
    {
        ClearPage();
        Pool.GetComponent<UIEventListener>(startEatButton).onClick = StartEating;
        
	}
    private void StartEating(GameObject go)
    {
        NetProtocol.GoodsEatStoneReq gesr = new NetProtocol.GoodsEatStoneReq();
        gesr.id = maingemid;
        for (int i = 0; i < eatgemlist.Count;i++ )
        {
            gesr.stone_list[i].id = eatgemlist[i];
            gesr.stone_list[i].num = (short)eatgemnumlist[i];
        }
        PureMVC.Patterns.Facade.Instance.SendNotification(GemCommand.NAME, gesr, GemNotes.GEM_EAT_GEM_UPDATE);

        //delay 1s clear the page

        //播放動畫
        eattween.Play(false);
        // Unity calls ClearPage by its name string after one second, so renaming that method
        // breaks the delayed reset without any compile error.
        Invoke("ClearPage", 1f);

        
    }
        
	
    private void ClearPage()
    {
        // The main icon, id and lists are reset inside the loop, so with no icons they keep their
        // values.
        foreach(UISprite us in eatgemicon)
        {
            us.spriteName = string.Empty;
            maingemicon.spriteName = string.Empty;
            maingemid = 0;
            eatgemlist = new List<long>();
            eatgemnumlist = new List<int>();
        }
    }

}
