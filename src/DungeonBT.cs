/*
 * Button for one dungeon on a chapter map. setInfo shows the name, the icon and up to three stars.
 * OnClick moves the selection frame onto the button and forwards the stored data to mainPlane. An
 * allNum of 0 makes a button that shows only its name and icon and forwards nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;
using PrireLin;
using PureMVC.Patterns;

using Config;
using PureMVC.Interfaces;


public class DungeonBT : MonoBehaviour
{
    public List<UISprite> xingSprite = new List<UISprite>();//星星
    public GameObject objEffect;   //选中框

    public UILabel nameUI;  //名字

    public UIButton sprEx;
    public SpriteAtlasLoader sprExtt;  //副本Icon

    public NewChaptePlane mainPlane;

    public GameObject nXingPos;

    /// <summary>
    /// -1 means no dungeon has been set; OnClick forwards only when this holds a real id.
    /// </summary>
    public int mDungeonId = -1;


    public int mCurNum;

    public int mMaxNum;


    bool isExBT = false;

    bool mIsSuo = false;

    public void setSuo(bool isShow)
    {
        mIsSuo = isShow;
    }

    /// <summary>
    /// 设置副本具体信息
    /// </summary>
    public void setInfo(string name, string icon,int dungeonId,int allNum,int curNum)
    {
        isExBT = false;
        // This sprite name is what OnClick later passes to mainPlane.
        sprEx.normalSprite = "xxx";

        // The name-only case hides all three stars and returns before mDungeonId, mCurNum and
        // mMaxNum are set.
        if(allNum == 0)
        {
            nameUI.text = name;
           sprExtt.SetAsset("dungeon","dungeon",icon);
           xingSprite[0].gameObject.SetActive(false);
           xingSprite[1].gameObject.SetActive(false);
           xingSprite[2].gameObject.SetActive(false);
           isExBT = true;
           return;
        }
        nameUI.text = name;

        mDungeonId = dungeonId;

        sprExtt.SetAsset("dungeon","dungeon",icon);

        mCurNum = curNum;
        mMaxNum = allNum;
        // Stars are centred on nXingPos: one star sits at the centre, two sit 17 units either
        // side, and three sit at -34, 0 and +34.
        if(allNum ==1)
        {
            xingSprite[0].gameObject.SetActive(true);
            xingSprite[0].gameObject.transform.localPosition = nXingPos.transform.localPosition;
            xingSprite[1].gameObject.SetActive(false);
            xingSprite[2].gameObject.SetActive(false);
        }
        else if(allNum ==2)
        {
            xingSprite[0].gameObject.SetActive(true);
            xingSprite[0].gameObject.transform.localPosition = nXingPos.transform.localPosition - new Vector3(17,0,0);
            xingSprite[1].gameObject.SetActive(true);
            xingSprite[1].gameObject.transform.localPosition = nXingPos.transform.localPosition + new Vector3(17,0,0);
            xingSprite[2].gameObject.SetActive(false);
        }
        else if(allNum ==3)
        {
            xingSprite[0].gameObject.SetActive(true);
            xingSprite[0].gameObject.transform.localPosition = nXingPos.transform.localPosition - new Vector3(34,0,0);
            xingSprite[1].gameObject.SetActive(true);
            xingSprite[1].gameObject.transform.localPosition = nXingPos.transform.localPosition - new Vector3(0,0,0);
            xingSprite[2].gameObject.SetActive(false);
            xingSprite[2].gameObject.transform.localPosition = nXingPos.transform.localPosition + new Vector3(34,0,0);
        }


        // Overrides the active flags set above: the first allNum stars are shown. The first curNum
        // of them are white and the rest black; for example, allNum 3 and curNum 2 gives white,
        // white, black.
        for (int i = 0; i<xingSprite.Count; i++)
        {


            xingSprite[i].gameObject.SetActive(i<allNum);

            if(i<curNum)
            {
                xingSprite[i].color = Color.white;
            }
            else
            {
                xingSprite[i].color = Color.black;
            }
        }


    }

    public void setSelect(bool isShow)
    {
        if(isShow)
        {
            // Only moves the frame; passing false changes nothing.
            objEffect.transform.position = this.gameObject.transform.position;
        }
    }

    void OnClick()
    {
        setSelect(true); // 设置选中状态
        // Selection still moves for a name-only button; only the forwarding is skipped.
        if (isExBT)
        {
            return;
        }
        if (mDungeonId != -1)
        {
            mainPlane.ButtonOnClick(nameUI.text, mDungeonId, sprEx.normalSprite, mCurNum, mMaxNum);
        }
    }
}
