/*
 * Shows a prompt that asks whether to go to an event that has just opened, and picks the text from
 * the funType key passed to _FunPanel. A key of the form "x#name" is treated as an encounter, with
 * name placed in the text. The other keys each set a matching flag on enterWarPage. The "csb" key
 * starts a countdown on the enter button that blocks further prompts until it ends and then closes
 * the panel. Closing and refreshing are both done by sending PureMVC notifications.
 */
using System.Collections;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class CampWarPanel : Panel
{
    public UIButton btnClose;
    public UILabel nLab;
    public CampEnterWarPage enterWarPage;
    public CampNpcRequestPage npcRequestPage;
    /// <summary>
    /// Set only while the "csb" countdown runs, and cleared when it finishes or in _Init.
    /// </summary>
    private bool isWaitCSB = false;
    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;
        isWaitCSB = false;
    }

    /// <summary>
    /// Every prompt that is not blocked first stops any running countdown and resets the button
    /// label. That is why a later prompt replaces an earlier one cleanly.
    /// </summary>
    public override void _FunPanel(string funType)
    {
        if (isWaitCSB)
        {
            return;
        }
        StopAllCoroutines();
        string[] typeArr = funType.Split('#');
        enterWarPage.btnEnter.SetButtonLabel("传送", true);
        // Any '#' in the key makes it an encounter, so "1#abc" never reaches the keyed branches.
        if (typeArr.Length > 1)
        {
            nLab.text = "山中游玩，偶遇[00ff00]" + typeArr[1] + "[-],是否立即进行拦截？";
            enterWarPage._isEncounter = true;
        }
        else
        {
            if (funType == "1")
            {
                nLab.text = "攻城战已经开启 ,是否立即前往？";
            }
            else if (funType == "wbo")
            {
                nLab.text = "世界boss已经开启 ,是否立即前往？";
            }
            else if (funType == "csb")
            {
                nLab.text = "跨服战已经开启，是否进入";
                isWaitCSB = true;
                enterWarPage._isCrossServiceBattle = true;
                StartCoroutine(TimeDelay());
            }
            else if (funType == "bosshome")
            {
                nLab.text = "BOSS之家已经开启 ,是否立即前往？";
                enterWarPage._isBossHome = true;
            }
            else if (funType == "chicken")
            {
                nLab.text = "豪华盛宴已经开启 ,是否立即前往？";
                enterWarPage._isEatChincken = true;
            }
            else
            {
                enterWarPage._isMonsterAtteck = true;
                nLab.text = "一大波BOSS级怪物出现在王城,\n打装备掉极品的好机会，还不快去！";
            }
        }


    }
    /// <summary>
    /// The post-decrement runs the loop 19 times with labels 18 down to 0, one second apart. About
    /// 19 seconds later it unblocks and closes the panel.
    /// </summary>
    IEnumerator TimeDelay() 
    {
        int time = 19;
        while (time-- > 0)
        {
            enterWarPage.btnEnter.SetButtonLabel("进入[00ff00](" + time.ToString() + "秒)[-]",true);
            yield return new WaitForSeconds(1f);
        }
        isWaitCSB = false;
        OnClickbtnClose(null);
    }

    public override void _RefreshPanel()
    {
        Facade.Instance.SendNotification("CAMPWAR_RESET_PANEL");
    }


    void OnClickbtnClose(GameObject go)
    {
        Facade.Instance.SendNotification("CAMPWAR_SHOW_PANEL");
    }
}
