/*
 * Drives a loading screen from four notifications. A start shows the panel unless its LoadingData
 * asks to stay hidden, and picks a random hint. An update moves the bar and sets the description,
 * and close or end hide the panel. The panel is taken from the pool once, under the engine object,
 * and after that it is only toggled. Any onComplete callback runs one frame after the bar is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PrireLin;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// Shows the loading screen for the LOADING_* notifications: START opens it, UPDATE_LOAD_STATIC
/// moves the bar, CLOSE and END hide it. A LoadingData's onComplete runs on the next frame, once
/// the bar has been set. The screen is kept under the engine, so it outlives scene loads.
/// </summary>
public class LoadingMediator : Mediator
{
    public new static string NAME = "LoadingMediator";

    /// <summary>
    /// Created on the first visible show and reused afterwards. A hidden start or a close that
    /// comes before then creates nothing.
    /// </summary>
    private LoadingView _view;

    public LoadingMediator()
        : base(NAME)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> rst = new List<string>();
        rst.Add("LOADING_START_LOAD");
        rst.Add("LOADING_UPDATE_LOAD_STATIC");
        rst.Add("LOADING_CLOSE_LOAD");
        rst.Add("LOADING_END_LOAD");
        return rst;
    }

    public override void HandleNotification(INotification notification)
    {
        LoadingData data = notification.Body as LoadingData;
        switch (notification.Name)
        {
            case "LOADING_START_LOAD":
                // A null or non-LoadingData body counts as visible. With isHidden set, Show(false)
                // only hides an open panel, but UpdateLoad still runs, so a hidden start can still
                // move the bar and fire onComplete.
                Show(data == null || !data.isHidden);
                if (_view != null && _view.txtHint != null)
                {
                    _view.txtHint.text = LoadingHint.GetRandomText();
                }
                UpdateLoad(data);
                break;
            case "LOADING_UPDATE_LOAD_STATIC":
                UpdateLoad(data);
                break;
            case "LOADING_CLOSE_LOAD":
            case "LOADING_END_LOAD":
                Show(false);
                break;
        }
    }

    private void Show(bool isShow)
    {
        if (_view == null && isShow)
        {
            GameObject go = Pool.Get(ResConfig.LOADING_PANEL, ZALMERIOBaseEngine.instance.transform);
            if (go == null)
            {
                // With no pooled panel, _view stays null and every later call skips the UI.
                // UpdateLoad still schedules onComplete.
                return;
            }
            _view = Pool.GetComponent<LoadingView>(go);
        }
        if (_view != null)
        {
            _view.gameObject.SetActive(isShow);
        }
    }

    private void UpdateLoad(LoadingData data)
    {
        if (data == null)
        {
            return;
        }
        if (_view != null)
        {
            if (_view.progressBar != null)
            {
                _view.progressBar.value = data.loadingValue;
            }
            if (_view.txtDesc != null)
            {
                _view.txtDesc.text = data.isShowDesc ? data.desc : string.Empty;
            }
        }
        if (data.onComplete != null)
        {
            ZALMERIOBaseEngine.instance.StartCoroutine(Complete(data.onComplete));
        }
    }

    private IEnumerator Complete(Action onComplete)
    {
        // Waiting one frame lets a frame pass with the new bar value before the callback runs. The
        // coroutine is hosted on the engine instance because a mediator is not a MonoBehaviour and
        // cannot start one itself.
        yield return null;
        onComplete();
    }
}
