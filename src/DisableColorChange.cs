/*
 * Greys the targetSprites (0.5 grey) while btnTarget is disabled and restores white while it is
 * enabled. Start applies the state once; Update recolours only when isEnabled changes.
 */
using UnityEngine;
using System.Collections.Generic;


public class DisableColorChange : MonoBehaviour {


    public List<UISprite> targetSprites;  //多少张图片需要由灰色变回原来的颜色
    public UIImageButton btnTarget;    

    private bool mBtnState;

	// Use this for initialization
	void Start () 
    {
        mBtnState = btnTarget.isEnabled;
        if (mBtnState)
        {
            ActiveChange();
        }
        else
        {
            DisableChange();
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	    if (btnTarget.isEnabled != mBtnState)//检测状态是否变化
        {
            mBtnState = btnTarget.isEnabled;  //重新赋值变化后的状态           
            if (mBtnState)
            {
                ActiveChange();
            }
            else
            {
                DisableChange();            
            }
        }
	}

    public void DisableChange()//灰色
    {
        foreach (var i in targetSprites)
        {
            i.color = new Color(0.5f, 0.5f, 0.5f);            
        }
    }

    //为了控制点击按钮之后的效果
    public void ActiveChange()
    {
        foreach (var i in targetSprites)
        {
            i.color = new Color(1.0f, 1.0f, 1.0f);
        }
    }

}
