/*
 * Entry button for one dungeon mode. setInfo stores its name, type, parent plane and background,
 * and setLineInfo and setDecLab add the line and time texts. A click is passed to the parent plane
 * according to the type, unless the lock icon is showing.
 */
using UnityEngine;
using NetProtocol;

public class ExperBT : MonoBehaviour
{
    NewChaptePlane mainPlane;
    public SpriteAtlasLoader nBackTu;
    public UILabel nSceneName;
    public UILabel nDecLab;
    public UILabel nEndLab;

    public GameObject nSuoObj;

    int mType;

    bool mIsCanGo;

    LineInfo mLineInfo;
    public UISprite nState;


    string mTimeDec = string.Empty;

    string[] mDec = new string[] { "通关副本开启", "通关二星后开启" };

    public void setLineInfo(LineInfo info)
    {
        mLineInfo = info;
        nState.gameObject.SetActive(info.line_info == 3);
        nSceneName.text = nSceneName.text + "(" + (info.line + 1).ToString() + "线)";
    }


    public void setInfo(string name,int type, NewChaptePlane dl,string backName)
    {
        nSceneName.text = name;
        mType = type;
        mainPlane = dl;
        nBackTu.SetAsset("dungeon", "dungeon", backName);
        nState.gameObject.SetActive(false);
    }
    /// <summary>
    /// Formats seconds as mm:ss only; 3725 gives 02:05, and negative input gives 00:00:00.
    /// </summary>
    public string _getTimeStr(long timeTemp)
    {
        if (timeTemp < 0)
        {
            return "00:00:00";
        }
        long time = timeTemp % 60;
        long time_f = timeTemp / 60 % 60;
        long time_h = timeTemp / 3600;
        string sec_, min_, hour_;
        sec_ = min_ = hour_ = "";
        if (time < 10)
        {
            sec_ = "0";
        }
        sec_ += time.ToString();

        if (time_f < 10)
        {
            min_ = "0";
        }
        min_ += time_f.ToString();


        if (time_h < 10)
        {
            hour_ = "0";
        }
        hour_ += time_h.ToString();

        string str = min_ + ":" + sec_;
        return str;
    }

    /// <summary>
    /// 设置副本开启时间描述
    /// </summary>
    /// <param name="str">描述语. 当为boss之家的时候只有这个参数</param>
    /// <param name="endStr">副本的开放时间</param>
    public void setDecLab(string str, string endStr = "")
    {
        
        int startTime = 0;
        int endTime = 0;
        // Both texts use the open window for id 7. For BOSS the window is shown in red and
        // mIsCanGo becomes false, and both are passed on to sentBossHome.
        DungeonManager.instance.GetOpenBossHomeTime(7, out startTime, out endTime);
        mTimeDec = "[00ff00]" + _getTimeStr(startTime) + "-" + _getTimeStr(endTime) + "[-]";
        mIsCanGo = true;
        if (str == "BOSS")
        {
            nEndLab.text = "[ff0000]" + _getTimeStr(startTime) + "-" + _getTimeStr(endTime) + "[-]";
            mTimeDec = "[ff0000]" + nEndLab.text + "[-]";
            mIsCanGo = false;
        }
        else
        {
            nDecLab.text = str;
            nEndLab.text = endStr;
        }
    }

    public bool getIsLock()
    {
        return nSuoObj.activeSelf;
    }

    /// <summary>
    /// Locking shows the icon, hides the end label and greys the background; getIsLock and OnClick
    /// read the icon's state.
    /// </summary>
    public void isLock(bool isLoc)
    {
        nSuoObj.SetActive(isLoc);
        nEndLab.gameObject.SetActive(!isLoc);
        if (isLoc)
        {
            nBackTu.SetColor(Color.gray);
        }
        else
        {
            nBackTu.SetColor(Color.white);
        }
    }

    void OnClick()
    {
        if (nSuoObj.activeSelf)
        {
            return;
        }
        // Type 0 enters the scene on the stored line (0 without line info), type 1 opens the exp
        // panel and type 2 opens the boss home.
        if (mType == 0)
        {
            int line = 0;
            if (mLineInfo != null)
            {
                line = mLineInfo.line;
            }
            mainPlane.sentTrans(nSceneName.text,nSuoObj.activeSelf,line);
        }
        else if (mType == 1)
        {
            mainPlane.OpenExpPlane();
        }
        else if (mType == 2)
        {
            mainPlane.sentBossHome(mTimeDec, mIsCanGo);
        }
    }
}
