/*
 * Debug overlay panel. On enable it hides the mask and scrolls a help label left for as long as
 * the coroutine runs, cycling through hint strings. Each frame, for each camera other than the
 * main one, it maps the mouse into a 1280 by 720 space centred on zero. A right-button drag draws
 * a rectangle sprite from the press point to the current point and shows the rectangle's centre
 * and size. A right press also raycasts the UI layer and shows the name of the Panel that owns the
 * hit object, and O toggles the mask.
 */
using UnityEngine;
using System.Collections;

public class GirdPanel : Panel {

    public UILabel nDec;
    public GameObject goMask;

    public UILabel posUI;
    public UILabel PlaneName;
    public UILabel SizeUi;
    public UISprite wideSpr;
    /// <summary>
    /// True only between a right-button press and its release; while true, mEndPos follows the
    /// mouse.
    /// </summary>
    bool isShow = false;

    /// <summary>
    /// mStrPos and mEndPos are opposite corners of the drag rectangle, in the centred 1280x720
    /// space.
    /// </summary>
    Vector3 mStrPos = Vector3.zero;
    Vector3 mEndPos = Vector3.zero;

    /// <summary>
    /// star indexes strList and is incremented before use, so the first wrap shows strList[1]. It
    /// is not reset on enable, so cycling resumes where it stopped.
    /// </summary>
    int star;
    string[] strList = new string[]{
            "[ff0000]Dir[-]表示剑的方向,0,1,2,3 分别对应上,下,左,右",
            "[ff0000]Close,1[-],表示关闭界面上的所有面板",
            "[ff0000]xxxx,1000000[-],表示必须完成xxxx步才能触发当前引导"
        };

	// Use this for initialization
	void OnEnable () {
        goMask.SetActive(false);
        StartCoroutine(PlayTimeDec());
	}

    IEnumerator PlayTimeDec()
    {
        Vector3 pos = new Vector3(1000, 300, 0);
        nDec.text = "新手引导编辑界面,欢迎您[ff0000]按O键[-]，切换遮罩";
        while (true)
        {
            // The label moves 4 units left per frame, starting at x 1000. Past -1600 it restarts
            // at x 700, y 200 with the next hint, and star goes back to 0 after the last string.
            if (pos.x < -1600)
            {
                pos = new Vector3(700, 200, 0);
                star++;
                if (star >= strList.Length)
                {
                    star = 0;
                }
                nDec.text = "[00ff00]温馨提示(Extar字段)[-]：" + strList[star];
            }
            pos.x -= 4;
            nDec.gameObject.transform.localPosition = pos;
            // Waits one frame; the loop ends only when the coroutine is stopped, for example when
            // the object is deactivated.
            yield return 0;
        }
    }

	// Update is called once per frame
	void Update () {

        foreach (Camera mCam in Camera.allCameras)
        {
            // Every non-main camera runs this whole block, so with several such cameras the last
            // one processed sets the final values.
            if (mCam != Camera.main)
            {
                Vector3 pos = mCam.ScreenToViewportPoint(Input.mousePosition);
                // Viewport 0..1 maps to -640..640 on x and -360..360 on y; for example, viewport
                // (0.75, 0.5) becomes (320, 0).
                pos.x = pos.x * 1280f - 640f;
                pos.y = pos.y * 720f - 360f;
                if (Input.GetMouseButtonDown(1))
                {
                    isShow = true;
                    PlaneName.text = "没找到面板(TownUI_)";
                    mStrPos = pos;


                    Ray ray = mCam.ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;
                    // Only the UI layer is tested, up to 100 units away; when nothing is hit, hit
                    // keeps its default and hit.collider is null.
                    Physics.Raycast(ray, out hit, 100, 1 << LayerMask.NameToLayer("UI"));
                    if (hit.collider != null)
                    {
                        Transform tr = hit.collider.gameObject.transform;
                        Panel tempPanel = tr.GetComponent<Panel>();
                        // Climbs the parents until a Panel is found or the root is passed, so
                        // clicking any child control reports the panel that owns it.
                        while (tempPanel == null && tr != null)
                        {
                            tr = tr.transform.parent;
                            if (tr != null)
                            {
                                tempPanel = tr.GetComponent<Panel>();    
                            }
                            
                        }
                        if (tempPanel != null)
                        {
                            string str = tempPanel.gameObject.name;
                            // Only the text after the last slash becomes the title, and this
                            // panel's own name is skipped so the overlay does not report itself.
                            int last_slash = str.LastIndexOf("/");
                            if (last_slash != -1)
                            {
                                str = str.Substring(last_slash + 1);
                            }
                            if (str != "GirdPanel")
                            {
                                PlaneName.text = "[ff0000]新手标题:[ffff00]" + str;
                                PlaneName.text += "\n[ff0000]全路径:[ffff00]" + tempPanel.gameObject.name;
                            }
                        }
                    }
                }
                else if (Input.GetMouseButtonUp(1))
                {
                    // Releasing the button freezes mEndPos, so the last rectangle stays on screen.
                    isShow = false;
                }
                else
                {
                    // The O key is read only on frames without a right-button press or release.
                    if (Input.GetKeyUp(KeyCode.O))
                    {
                        goMask.SetActive(!goMask.activeSelf);
                    }
                }
                
                if(isShow)
                {
                    mEndPos = pos;
                }

                // start becomes the top-left corner, with the smaller x and the larger y. For
                // example, press (100, 50) and current (-20, 80) give start (-20, 80), width 120
                // and height 30.
                Vector3 start = mStrPos;

                if(start.x > mEndPos.x)
                {
                    start.x = mEndPos.x;
                }
                if (start.y < mEndPos.y)
                {
                    start.y = mEndPos.y;
                }

                wideSpr.gameObject.transform.localPosition = start;
                wideSpr.height = Mathf.Abs((int)(mStrPos.y - mEndPos.y));
                wideSpr.width = Mathf.Abs((int)(mStrPos.x - mEndPos.x));

                if (isShow)
                {
                    // The label shows the rectangle's centre, not the raw mouse position.
                    pos.x = (mStrPos.x + mEndPos.x) / 2.0f;
                    pos.y = (mStrPos.y + mEndPos.y) / 2.0f; ;
                    posUI.text = "[ff0000]鼠标位置:X[ffff00]" + ((int)pos.x).ToString() + "[ff0000]  Y[ffff00]" + ((int)(pos.y)).ToString();


                    SizeUi.text = "[ff0000]图片大小:X[ffff00]" + wideSpr.width.ToString() + "[ff0000]  Y[ffff00]" + wideSpr.height.ToString();
                }
            }
        }
	}


}
