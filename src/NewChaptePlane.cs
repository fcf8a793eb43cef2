/*
 * Builds one chapter's map page: a background picture, a pooled stage button for each map path
 * entry that has a dungeon config, a row of map, experience and boss entry buttons with extra
 * copies for outdoor lines, and a trail of dots that a coroutine draws between stage buttons.
 * setInfo stores the chapter and runs SelfStart, which looks up the chapter's first dungeon ID and
 * then calls InitCurLVPanel; each stage ID is that first ID plus its path index. InitCurLVPanel
 * compares the shown stage count with the count stored for this chapter in DungeonManager's
 * mLastBTnum, so segments reached since the last visit animate slowly while older ones appear
 * almost at once. Stage buttons receive this panel as mainPlane, and its public methods pass
 * selection, transfer and boss-home requests on to the owning DungeonsView.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NetProtocol;
using Config;
using System;
using PrireLin.Managers;

public class NewChaptePlane : UIViewBase
{

    /// <summary>
    /// Owning view: it supplies the chapter number, the slot button lists and the top-selection
    /// flag, and receives every forwarded request, so it must be assigned before setInfo runs.
    /// </summary>
    public DungeonsView scir_DungeonsView = null;

    //表演界面
    public TextureAssetLoader nTex = null;

    //小怪物  副本按钮预设
    public GameObject tempDungeonBT = null;
    //小点预设
    public GameObject tempDian = null;
    //传送门特效
    public GameObject objEffect = null;


    //当前章节的第一关副本ID
    private int curChapterFirstLVDungeonID = 0;

    /// <summary>
    /// Pooled stage buttons whose index matches the mapLu path index; entries past the current
    /// stage count are kept but hidden.
    /// </summary>
    private List<DungeonBT> DungeonBTList = new List<DungeonBT>();//副本按钮列表

    /// <summary>
    /// Pooled dots reused by index on each redraw; clearDian only hides them.
    /// </summary>
    private List<GameObject> DianList = new List<GameObject>();//小点碰撞包围盒

    /// <summary>
    /// Number of stages shown: the lesser of dungeon_layers.Length + 1 and the buttons actually
    /// built, or 0 when chapter info is missing.
    /// </summary>
    private int mHasBTnum = 0; //本章节副本最大等级

    /// <summary>
    /// Chapter passed to setInfo; used for the award, outdoor-line and mLastBTnum lookups.
    /// </summary>
    private int nChapter = 0;

    /// <summary>
    /// Open flags for the map, experience and boss slots in nExperBT order; index 0 also sets the
    /// lock state of the outdoor-line copies.
    /// </summary>
    private bool[] mIsOpenExBT = new bool[4];

    /// <summary>
    /// Spacing in local units between dots on the trail.
    /// </summary>
    private float JIANGE = 30;

    /// <summary>
    /// Button index chosen through setCurDungeonBT; -1 means the last shown stage is selected
    /// instead.
    /// </summary>
    private int nSelectId = -1;
    public NewChaptePlane()
    {
    }

    /// <summary>
    /// nChapter must be stored before SelfStart, because building the panel reads it.
    /// </summary>
    public void setInfo(int chapter)
    {
        nChapter = chapter;
        SelfStart();
    }

    public bool IsOpenExBT(int id)
    {
        // Ids at or past the array length report closed instead of throwing.
        if (id >= mIsOpenExBT.Length) return false;
        return mIsOpenExBT[id];
    }

    public void setCurDungeonBT(int i)
    {
        nSelectId = i;
    }
    public void OpenExpPlane()
    {
        scir_DungeonsView.OpenExpPlane();
    }
    /// <summary>
    /// Draws the trail from button 0 to button endCurNum - 1 and reveals each button after its
    /// segment. Segments ending before index curNum are drawn quickly, while later ones wait 0.3 s
    /// per dot so newly reached stages animate. The effect object stays hidden while drawing, is
    /// shown at the end, and one frame later the view is told through CreateDianOver.
    /// </summary>
    IEnumerator CreateDianCoroutine(int curNum = 0, int endCurNum = 0)
    {
        objEffect.SetActive(false);

        this.clearDian();

        // The first stage has no segment leading to it, so it is shown before any dots.
        DungeonBTList[0].gameObject.SetActive(true);
        int index = 0;
        for (int i = 1; i < endCurNum; i++)
        {
            if (i >= DungeonBTList.Count) break;
            Vector3 pos = DungeonBTList[i - 1].gameObject.transform.localPosition;//上一个按钮

            Vector3 pos2 = DungeonBTList[i].gameObject.transform.localPosition;//当前按钮
            //归一化得出点之间的方向
            Vector3 dir = Vector3.Normalize(pos2 - pos);
            //算出两点之间能分成几段
            int numDuan = (int)(Vector3.Distance(pos2, pos) / JIANGE);
            //余数灰常大或者余数存在 并且还小
            if ((int)Vector3.Distance(pos2, pos) % JIANGE >= JIANGE * 2f / 3f)
            {
                // Rounds up when the leftover is at least two thirds of JIANGE: with JIANGE 30, a
                // distance of 85 gives 2 whole steps and a remainder of 25, which is at least 20,
                // so 3; a distance of 100 gives 3 with a remainder of 10 and stays 3.
                numDuan++;
            }
            int toNum = 0;//用于动画计数 用掉

            //间距*(段数下标) pos是移动后的当前点坐标
            for (int j = 0; j < numDuan - 1; j++)
            {
                // numDuan - 1 dots go at 30, 60, … units from the previous button, so none sits on
                // either button; for 85 units that means dots at 30 and 60.
                Vector3 pos3 = pos + dir * JIANGE * (j + 1);
                createDian(pos3, index++);//下标表示第几个单位
                if (i < curNum)
                {
                    // toNum restarts for each segment, and the post-increment makes every tenth
                    // dot yield one frame.
                    if (toNum++ > 8)
                    {   //等一帧
                        toNum = 0;
                        yield return 0;
                    }
                }
                else
                    yield return new WaitForSeconds(0.3f);

                // With top selection on, the target button is marked selected while its path is
                // drawn.
                if (scir_DungeonsView.nIsSelectTop)
                {
                    DungeonBTList[i].setSelect(true);
                }
            }
            // The button appears only after its whole segment has been drawn.
            DungeonBTList[i].gameObject.SetActive(true);
        }
        objEffect.SetActive(true);
        yield return 0;
        scir_DungeonsView.CreateDianOver(mIsOpenExBT[0]);
    }
    /// <summary>
    /// The first dungeon ID is taken from the view's curChapterNum plus one, not from nChapter.
    /// </summary>
    void SelfStart()
    {
        //当前章节的第一关副本ID集

        curChapterFirstLVDungeonID = DungeonManager.instance.GetCurChapterFirstDungeonID(scir_DungeonsView.curChapterNum + 1);
        InitCurLVPanel();
    }
    //点击传送按钮
    public void sentTrans(string name, bool isSuo, int line)
    {
        scir_DungeonsView.showTranPlane(name, isSuo, line);
    }
    public void sentBossHome(string timeDec, bool isCanGo)
    {
        scir_DungeonsView.showBossHome(timeDec, nChapter, isCanGo);
    }
    /// <summary>
    /// Places dot number index 10 units above pos, reusing the pooled dot at that index or cloning
    /// tempDian under the same parent when the pool is too short.
    /// </summary>
    void createDian(Vector3 pos, int index)
    {
        Vector3 v = pos;
        v.y += 10f;
        GameObject ob = null;
        if (DianList.Count <= index)
        {
            ob = Instantiate(tempDian) as GameObject;
            ob.transform.parent = tempDian.transform.parent;
            ob.transform.localScale = tempDian.transform.localScale;
            DianList.Add(ob);
        }
        else
        {
            ob = DianList[index];
        }
        ob.SetActive(true);
        ob.transform.localPosition = v;
    }
    void clearDian()
    {
        for (int i = 0; i < DianList.Count; i++)
        {
            DianList[i].SetActive(false);
        }
    }
    /// <summary>
    /// Rebuilds the whole chapter page and then starts the dot coroutine; every pooled object is
    /// hidden first and shown again only if this chapter uses it.
    /// </summary>
    void InitCurLVPanel()
    {//初始化
        mHasBTnum = 0;
        int k = 0;

        objEffect.SetActive(false);

        //默认的副本 , 实际取决于服务器下发的最后通过的关卡信息
        int defDungeonID = -1;

        //读取当前章节的数据
        //每个章节对应多个副本 , curChapterFirstLVDungeonID为当前章节的第一个副本ID
        MainLineChapterInfo curChapterInfo = ManagerTemplate<DungeonManager>.instance.getChapterInfo(nChapter);
        int curChapterID = nChapter;			//当前章节
        DungeonMainLineAward info = DungeonManager.instance.GetChapterAwardListByChapterNum(curChapterID);
        // The map picture is loaded from Resources first; if that path has no texture, the loader
        // gets the bare sprite name instead.
        string url = "UI/Texture/Login/" + info.mapSprName;
        string sName = info.mapSprName;
        Texture tex = Resources.Load(url) as Texture;
        if (tex != null)
        {
            nTex.SetTexture(tex);
        }
        else
        {
            nTex.SetAsset(sName);
        }

        for (int i = 0; i < DungeonBTList.Count; i++)
        {
            DungeonBTList[i].gameObject.SetActive(false);
        }
        // Stops at the first path entry whose dungeon ID has no config, so k counts only the
        // consecutive stages that were built.
        for (int i = 0; i < info.mapLu.Count; i++)
        {
            MapLuData mapLuInfo = info.mapLu[i];

            DungeonTemplate dCfg = DungeonManager.instance.GetDungeonData(curChapterFirstLVDungeonID + i);
            if (dCfg != null)
            {
                if (i >= DungeonBTList.Count)
                {
                    GameObject go1 = Instantiate(tempDungeonBT) as GameObject;
                    go1.transform.parent = tempDungeonBT.transform.parent;
                    go1.transform.localScale = new Vector3(1, 1, 1);
                    DungeonBTList.Add(go1.GetComponent<DungeonBT>());

                }
                DungeonBTList[i].transform.localPosition = new Vector3(mapLuInfo.posx, mapLuInfo.posy, 0);
                DungeonBT dbt = DungeonBTList[i];
                // Buttons stay hidden here; the coroutine reveals them in order.
                dbt.gameObject.SetActive(false);
                dbt.mainPlane = this;
                dbt.objEffect = objEffect;
                string curDungeonName = string.Empty;
                int curlv = 0;
                curDungeonName = MapSceneManager.instance.getMapInfo(dCfg.sceneId).sceneName;


                // Only the first valid stage sets defDungeonID, and every button then receives
                // that same value.
                if (defDungeonID == -1)
                    defDungeonID = DungeonManager.instance.getDungeonLouNum(curChapterFirstLVDungeonID + i);

                curlv = DungeonManager.instance.getDungeonXingNum(curChapterInfo, curChapterFirstLVDungeonID + i);


                k++;
                dbt.setSuo(false);

                dbt.setInfo(curDungeonName, mapLuInfo.sprName, curChapterFirstLVDungeonID + i, defDungeonID, curlv);

            }
            else
                break;

        }

        //经验
        string sceneKey = string.Empty;
        if (curChapterInfo != null)
        {
            string sceneName = "没找到数据";
            SceneTemplate st = MapSceneManager.instance.getMapInfo(info.sceneId);
            if (st != null)
            {
                sceneName = "[ffff00]" + MapSceneManager.instance.getMapInfo(info.sceneId).sceneName;
            }

            scir_DungeonsView.nExperBT[0].setInfo(sceneName, 0, this, "map_1_" + nChapter.ToString());
            sceneKey = sceneName;
            // Example: 4 dungeon layers and 8 built buttons give min(5, 8) = 5 stages shown.
            mHasBTnum = curChapterInfo.dungeon_layers.Length + 1;
            if (k < mHasBTnum)
                mHasBTnum = k;
        }

        int maxLayer = 0;
        int maxLine = 0;
        DungeonManager.instance.GetDungeonPassXingNum(nChapter, out maxLayer, out maxLine);

        // Counts visible slot buttons; desc entries equal to "null" are skipped without advancing
        // it, so the shown buttons pack left in 170-unit steps.
        int index = 0;
        // Resets every slot button and its open flag before the desc loop decides which ones to
        // show.
        for (int i = 0; i < scir_DungeonsView.nExperBT.Count; i++)
        {
            scir_DungeonsView.nExperBT[i].gameObject.SetActive(false);
            mIsOpenExBT[i] = false;
        }
        for (int i = 0; i < scir_DungeonsView.nExperExBT.Count; i++)
        {
            scir_DungeonsView.nExperExBT[i].gameObject.SetActive(false);
        }
        string dungeonDec1 = string.Empty;
        string sceneKey1 = string.Empty;
        for (int i = 0; i < info.desc.Count; i++)
        {
            string str = info.desc[i];
            string str2 = "没有数据";
            // A missing descEnd entry keeps the placeholder text, and a literal "null" becomes
            // empty.
            if (info.descEnd.Count > i)
                str2 = info.descEnd[i];
            if (str == "null")
                continue;
            if (str2 == "null")
                str2 = string.Empty;
            if (scir_DungeonsView.nExperBT.Count <= i)
            {
                break;
            }
            Vector3 v = new Vector3(index * 170, 0, 0);
            scir_DungeonsView.nExperBT[i].gameObject.SetActive(true);
            scir_DungeonsView.nExperBT[i].gameObject.transform.localPosition = scir_DungeonsView.nExperBT[0].gameObject.transform.localPosition + v;
            scir_DungeonsView.nExperBT[i].setDecLab(str, str2);
            // Slot 0 is the chapter map gated by mapConds, slot 1 experience by expConds and slot
            // 2 boss by bossConds; each is locked when its conditions fail against the pass layer
            // and line from GetDungeonPassXingNum.
            if (i == 0)
            {
                dungeonDec1 = str;
                sceneKey1 = str2;
                mIsOpenExBT[i] = DungeonManager.instance.IsOpenDungeon(info.mapConds, maxLayer, maxLine);;
                scir_DungeonsView.nExperBT[i].isLock(!mIsOpenExBT[i]);

            }
            else if (i == 1)
            {

                mIsOpenExBT[i] = DungeonManager.instance.IsOpenDungeon(info.expConds, maxLayer, maxLine);
                scir_DungeonsView.nExperBT[i].isLock(!mIsOpenExBT[i]);
                scir_DungeonsView.nExperBT[i].setInfo("经验副本", 1, this, "map_2_0");
            }
            else if (i == 2)
            {
                {
                    mIsOpenExBT[i] = DungeonManager.instance.IsOpenDungeon(info.bossConds, maxLayer, maxLine);
                    scir_DungeonsView.nExperBT[i].isLock(!mIsOpenExBT[i]);
                    SceneTemplate st = MapSceneManager.instance.getMapInfo(info.bossMap);
                    string sc = "没有数据";
                    if (st != null)
                    {
                        sc = "[ffff00]" + MapSceneManager.instance.getMapInfo(info.bossMap).sceneName;
                    }

                    scir_DungeonsView.nExperBT[i].setInfo(sc, 2, this, "map_3_0");
                    // An open boss slot shows the label BOSS while IsOpenBossHome(7) reports
                    // false.
                    if (mIsOpenExBT[i] && !DungeonManager.instance.IsOpenBossHome(7))
                    {
                        scir_DungeonsView.nExperBT[i].setDecLab("BOSS", str2);
                    }
                }
            }

            index++;

        }



        // The first outdoor line goes to slot 0; each further line gets a copy of slot 0 placed
        // after the visible slots, reusing an nExperExBT entry when one exists. Copies take slot
        // 0's scene text, description and lock state.
        OutdoorLineInfo outdoorLine = DungeonManager.instance.getOutdoorLine(nChapter);
        if (outdoorLine != null)
        {
            if (outdoorLine.lines.Length > 0)
                scir_DungeonsView.nExperBT[0].setLineInfo(outdoorLine.lines[0]);
            for (int i = 1; i < outdoorLine.lines.Length; i++)
            {
                Vector3 v = new Vector3(index * 170, 0, 0);
                index += 1;
                GameObject ob = null;
                if (i >= scir_DungeonsView.nExperExBT.Count)
                {
                    ob = Instantiate(scir_DungeonsView.nExperBT[0].gameObject) as GameObject;
                    ob.transform.parent = scir_DungeonsView.nExperBT[0].gameObject.transform.parent;
                    ob.transform.localScale = new Vector3(1, 1, 1);
                    scir_DungeonsView.nExperExBT.Add(ob);
                }
                else
                {
                    ob = scir_DungeonsView.nExperExBT[i];
                }
                ob.transform.localPosition = scir_DungeonsView.nExperBT[0].gameObject.transform.localPosition + v;
                ob.SetActive(true);

                ExperBT eBt = ob.GetComponent<ExperBT>();
                eBt.setInfo(sceneKey, 0, this, "map_1_" + nChapter.ToString());
                eBt.setDecLab(dungeonDec1, sceneKey1);
                eBt.isLock(!mIsOpenExBT[0]);
                eBt.setLineInfo(outdoorLine.lines[i]);

            }
        }


        // On a chapter's first visit curNum equals the current count, so every segment is drawn
        // fast; after that the stored count marks where slow drawing starts. Example: stored 3 and
        // now 5, so the segments ending at buttons 3 and 4 animate. The store is overwritten
        // before drawing begins.
        int curNum = mHasBTnum;

        if (ManagerTemplate<DungeonManager>.instance.mLastBTnum.ContainsKey(nChapter))
        {
            curNum = ManagerTemplate<DungeonManager>.instance.mLastBTnum[nChapter];
        }
        ManagerTemplate<DungeonManager>.instance.mLastBTnum[nChapter] = mHasBTnum;
        StartCoroutine(CreateDianCoroutine(curNum, mHasBTnum));

        // Selection is made here when slot 0 is locked or top selection is off; otherwise the
        // coroutine marks buttons as it draws.
        if ((!mIsOpenExBT[0]) || (!scir_DungeonsView.nIsSelectTop))
        {
            if (nSelectId != -1)
                DungeonBTList[nSelectId].setSelect(true);
            else if (mHasBTnum > 0)
            {
                // Runs only when at least one stage is shown, so the index is never -1.
                DungeonBTList[mHasBTnum - 1].setSelect(true);
            }
        }

    }

    //副本按钮选择执行方法
    public void ButtonOnClick(string sceneName, int dungeonId, string iconName, int curNum, int maxNum)
    {
        // Updates the view's selected scene and ID, asks it to prepare the challenge with curNum
        // and maxNum, and marks the button with this dungeon ID as selected. When no button
        // matches, index 0 is recorded.
        if (scir_DungeonsView == null)
            return;
        //更新显示当前副本信息
        scir_DungeonsView.dungeonsSelectedSceneName = sceneName;
        scir_DungeonsView.dungeonsSelectedID = dungeonId;
        scir_DungeonsView.ReadyToChallegeLV(curNum, maxNum);


        int i = 0;

        for (int j = 0; j < DungeonBTList.Count; j++)
        {
            if (DungeonBTList[j].mDungeonId == dungeonId)
            {
                i = j;
                DungeonBTList[j].setSelect(true);
                break;
            }
        }


        // Static fields, so the values outlive this panel; the chapter is stored as nChapter minus
        // one.
        DungeonsView.defChapter = nChapter - 1;
        DungeonsView.defLv = i;
        return;
    }
    public void SetSelect(int i)
    {
        DungeonBTList[i].setSelect(true);
    }
}
