/*
 * Base class for dungeon scene views. Subclasses override the four empty virtual hooks, and the
 * base decides when they run. Each enable calls OnEnableView and starts a loop that calls
 * UpdateData and refreshes the ScrollInfoView every 0.5 seconds. SetInfo attaches the view, routes
 * its label clicks to ClickLab and refreshes once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PrireLin;
using PrireLin.AttributeLib;

public class DungeonSceneBase : UIViewBase {

    private ScrollInfoView mView;

    protected virtual void OnEnableView()
    {

    }

    protected virtual void OnDisableView()
    {

    }

    protected virtual void UpdateData()
    {

    }

    protected virtual void ClickLab(string name)
    {

    }

    protected void SetExContent(string content)
    {
        // Needs SetInfo to have attached a view first, because mView is used without a check.
        mView.SetPanelContent(content);
    }

    void OnEnable()
    {
        OnEnableView();
        // Every OnEnable starts another PlayFun loop.
        StartCoroutine(PlayFun());
    }

    void UpdateEx()
    {
        UpdateData();
        // UpdateData runs even before a view is attached; only the frame refresh waits for one.
        if(mView != null)
        {
            mView.ShowFram();
        }
    }

    IEnumerator PlayFun()
    {
        while(true)
        {
            UpdateEx();
            yield return new WaitForSeconds(0.5f);
        }
    }

    void OnDisable()
    {
        OnDisableView();
    }

    public void SetInfo(ScrollInfoView view)
    {
        mView = view;
        // Label clicks on the view reach the subclass through ClickLab.
        mView.SetActionEvent(ClickLab);
        UpdateEx();
    }

    public void SetTimeBoCiEx(int i,string data)
    {
        // Ignored until SetInfo has attached a view.
        if(mView !=  null)
        {
            mView.SetTimeBoCiEx(i, data);
        }
    }
}
