/*
 * Shows an exit confirmation when Escape or Home is pressed or while isShow is set, unless the
 * newbie guide is showing. On the Map scene with a login day from 1 to 29, a daily-login close
 * panel opens instead. Otherwise nShowClosePlane is moved under the scene UI layer, offset
 * slightly on z and activated. OnCanceEx puts it back under this object and hides it; OnCloseEx
 * exits through the SDK.
 */
using UnityEngine;

public class BackPanel : MonoBehaviour {

    public GameObject nShowClosePlane;
    public bool isShow = false;
    /// <summary>
    /// Set by the first instance to run Start; later instances keep the first.
    /// </summary>
    public static BackPanel _instance = null;
   
	// Use this for initialization
	void Start () 
    {
        if (_instance == null)
        {
            _instance = this;            
        }
	}

    public void OpenCloseGamePanel()
    {

        // Any exception while opening is swallowed, so a missing manager or scene layer just shows
        // nothing.
        try
        {
            int loginday = DailyLoginGiftManager.instance.getCurrentLoginDay;
            if (Application.loadedLevelName == "Map" && loginday >= 1 && loginday <30)//如果此时天数小于30，就弹出别的界面发红包
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/DailyLoginGift/CloseGamePanel", true);
            }
            else
            {
                if (Scene.Instance.uiLayer != null)
                {
                    nShowClosePlane.transform.parent = Scene.Instance.uiLayer.transform;
                    Vector3 pos = Scene.Instance.uiLayer.gameObject.transform.position;
                    // Offsets the plane 0.01 along z from the UI layer's position.
                    pos.z = pos.z - 0.01f;
                    nShowClosePlane.transform.position = pos;
                }
                nShowClosePlane.SetActive(true);
            }
        }
        catch (System.Exception)
        {
        	
        }		
		
    }


    void Update()
    {
        if (!NewbieGuideManager.instance.nIsShow)
        {

            // While isShow stays true this reopens the panel every frame, not just on a key press.
            if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home) || isShow)
            {
                OpenCloseGamePanel();
            }
        }
    }

    public void ShowPanel(bool show)
    {
        isShow = show;
    }

    //结束游戏
    public void OnCloseEx()
    {
        SDKManager.instance.Exit();
    }

    //取消
    public void OnCanceEx()
    {        
        // Reparenting back here keeps the plane with this object once the scene layer goes away.
        nShowClosePlane.transform.parent = gameObject.transform;
        nShowClosePlane.SetActive(false);
    }
}
