/*
 * Carries one main-menu hint: which kind it is and a count.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
public class MainMenuHint
{
    public enum HintType
    {
       None = 0,
       Mail, //邮件提示
       LastNotUse, //上次未使用物品    
    }

    public HintType type;
    public int num;

}
