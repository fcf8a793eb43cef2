/*
 * Base for activity info pages: Start hooks every title button's click to one handler and then
 * calls InitInfoPage, and each click passes that button's 1-based position to
 * OnActivityTitleChange. Both hooks are empty virtual methods that subclasses override.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using NetProtocol;
using Config;
using PrireLin.Managers;
using PrireLin.Events;


public class ActivityInfoPage : MonoBehaviour
{
    public UIToggle togFirstButton;
    public List<UIButton> btnActivityTitleList = new List<UIButton>();

    void Start()
    {
        btnActivityTitleList.ForEach(btn=>
        {
            Pool.GetComponent<UIEventListener>(btn).onClick += OnClickbtnActivityTitle;
        });
        InitInfoPage();
    }

    protected virtual void InitInfoPage()
    {
        
    }

    void OnClickbtnActivityTitle(GameObject go)
    {
        // FindIndex gives -1 for an unknown sender, so that case reaches OnActivityTitleChange as
        // 0, while the first listed button gives 1.
        int myindex = btnActivityTitleList.FindIndex(btn => { return btn.gameObject == go; }) + 1;
        OnActivityTitleChange(myindex);
    }

    protected virtual void OnActivityTitleChange(int index)
    {
        
    }



}
