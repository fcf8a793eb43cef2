/*
 * Tracks which tutorial guides the player has already seen, keyed by guide name, and starts a
 * guide when asked. Guide definitions are read from a config table once at init. The
 * finished-guide set is replaced by each server record list and also grows locally, with a save
 * message to the server, whenever a guide starts. A guide starts only if guiding is on, it is
 * defined (or is "HelloWorld"), it is not already finished and any prerequisite guide named in its
 * extras is finished. Scene-prepared events try to start "HelloWorld" unless the config reports
 * the Baidu platform, and UI clicks are passed to the guide panel when it is open.
 */
using System;
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using Config;
using UnityEngine;

public class NewbieGuideManager : ManagerTemplate<NewbieGuideManager>
{
    /// <summary>
    /// Guide definitions by name, filled once in OnInit; for a repeated name the first table row is
    /// kept.
    /// </summary>
    private Dictionary<string, NewbieGuide> mNewGuideDataList = new Dictionary<string, NewbieGuide>();
    /// <summary>
    /// Names of finished guides; only the keys are read, and every value stored is true.
    /// </summary>
    private	Dictionary<string, bool> mNewGuideOverList = new Dictionary<string, bool>();
    private GuideInfoTbl mGuideInfoTbl;
    public bool nIsShow = false;
    /// <summary>
    /// Master switch: while false, BeginNewbieGuide does nothing and getCurDungeonIsPass always
    /// reports passed.
    /// </summary>
    public bool nIsGoto = true;
    protected override void OnInit()
    {
        ProtocolManager.instance.AddProtocolListener((int)ProtocolType.CMD_PLAYER_NEWGUID_GET_SC, OnGetData);
        EventManager.instance.AddEventListener(EventManager.instance,GameEvent.SCENE_PREPARED, LoadScene);
        UICamera.onClick += ClickButton;
        mGuideInfoTbl = DataManager.instance.GetData<GuideInfoTbl>(ResConfig.TPL_NEWBIE_GUIDE);
        for (int i = 0; i < mGuideInfoTbl.data.Count; ++i)
        {
            // The check keeps Dictionary.Add from throwing when two rows share a guideName.
            if (!mNewGuideDataList.ContainsKey(mGuideInfoTbl.data[i].guideName))
            {
                mNewGuideDataList.Add(mGuideInfoTbl.data[i].guideName, mGuideInfoTbl.data[i]);
            }
        }
    }
    protected override void OnDispose()
    {
        mNewGuideDataList.Clear();
        mNewGuideOverList.Clear();
        nIsShow = false;
        nIsGoto = true;
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolType.CMD_PLAYER_NEWGUID_GET_SC, OnGetData);
        EventManager.instance.RemoveEventListener(EventManager.instance,GameEvent.SCENE_PREPARED, LoadScene);
        UICamera.onClick -= ClickButton;
    }
	
	private void LoadScene(params object[] args)
	{
		// On the Baidu platform no guide is started automatically on scene load.
		if(ConfigManager.instance.IsBaiduPlatform())
			return;
			
		// Passes a null target object; "HelloWorld" may start even without a table entry because
		// of the exception in BeginNewbieGuide.
		BeginNewbieGuide("HelloWorld", null);	
	}
    //第一次进入副本时，判断是否第一次进入副本
    public bool getCurDungeonIsPass()
    {
        // With guiding switched off, the dungeon counts as already passed, so no marker is saved.
        if (ManagerTemplate<NewbieGuideManager>.instance.nIsGoto == false)
        {
            return true;
        }
        // The first call records this marker locally and on the server and returns false; every
        // later call finds it in the set and returns true, until OnGetData replaces the set.
        string tpsName = "Dungeon_pass_ex";
        if (mNewGuideOverList.ContainsKey(tpsName))
        {
            return true;
        }
        NetProtocol.PlayerNewRecordReq npc = new PlayerNewRecordReq();
        npc.flag = 1;
        npc.indexString = tpsName;
        ProtocolManager.instance.SendMessage((int)ProtocolType.CMD_PLAYER_NEWGUID_SAVE_CS, npc);
        mNewGuideOverList[tpsName] = true;
        return false;
    }
    //获得已经结束的新手服务器数据
    private void OnGetData(params object[] args)
    {
            // args[1] carries the decoded response.
            NetProtocol.PlayerNewRecordDataResp npc = args[1] as PlayerNewRecordDataResp;
            // The server list replaces the local set entirely, so names marked locally but missing
            // from the reply are dropped.
            mNewGuideOverList.Clear();
            for (int i = 0; i < npc.list.Length; ++i)
            {
                mNewGuideOverList.Add(npc.list[i].indexString, true);
            }
    }
    //通过文本得到字串类数据
    private Config.ExtraType getExtraType(NewbieGuide guide,string keyName)
    {
        // Linear search for the first extra whose keyName matches; null when the guide is null or
        // nothing matches.
        if (guide != null)
        {
            for (int i = 0; i < guide.extra.Count; ++i)
            {
                if (guide.extra[i].keyName == keyName)
                {
                        return guide.extra[i];
                }
            }
        }
        return null;
    }
    private Config.ExtraType getExtraType(NewbieGuide guide, int value)
    {
        // Same search by numeric value; the first matching extra wins.
        if (guide != null)
        {
            for (int i = 0; i < guide.extra.Count; ++i)
            {
                if (guide.extra[i].value == value)
                {
                    return guide.extra[i];
                }
            }
        }
        return null;
    }
    public void ClickButton(UnityEngine.GameObject ob)
    {
        NewbieGuidePanel nip = (NewbieGuidePanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/NewbieGuide/NewbieGuidePanel");
        // Clicks are forwarded only while UIManager returns the guide panel.
        if (nip)
        {
            nip.TouchButton(ob);
        }
    }

    public void BeginNewbieGuide(string name, UnityEngine.GameObject obj)
    {
        if (!nIsGoto)
            return;
        // "HelloWorld" is let through without a definition; na is then null and both extra lookups
        // return null.
        if ((getNewGuideData(name) == null)&&(name!="HelloWorld"))
        {
            return;
        }
        if (mNewGuideOverList.ContainsKey(name))
        {
            return;
        }
        NewbieGuide na = getNewGuideData(name);
        // An extra with value 1000000 names a prerequisite guide in its keyName; this guide stays
        // blocked until that name is in the finished set.
        Config.ExtraType et = getExtraType(na, 1000000);
        if (et != null)
        {
                if (!mNewGuideOverList.ContainsKey(et.keyName))
                {
                    return;
                }
        }
        // A "Close" extra makes UIManager refresh its panels before the guide panel is shown.
        Config.ExtraType close = getExtraType(na, "Close");
        if (close != null)
        {
            ManagerTemplate<UIManager>.instance.UpdateUIPanel();
        }
        // The guide is marked finished as soon as it starts, so a second call with the same name
        // stops at the earlier finished check.
        NetProtocol.PlayerNewRecordReq npc = new PlayerNewRecordReq();
        npc.flag = 1;
        npc.indexString = name;
        ProtocolManager.instance.SendMessage((int)ProtocolType.CMD_PLAYER_NEWGUID_SAVE_CS, npc);
        mNewGuideOverList[name] = true;
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/NewbieGuide/NewbieGuidePanel");
        NewbieGuidePanel nip = (NewbieGuidePanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/NewbieGuide/NewbieGuidePanel");

        if (nip)
        {
            // The panel first gets the target object (null when started from LoadScene) and then
            // moves to the named guide.
            nip.setPlane(obj);
            nip.gotoNextGuid(name);
        }
    }
    public NewbieGuide getNewGuideData(string name)
    {
        if (mNewGuideDataList.ContainsKey(name))
        {
            return mNewGuideDataList[name];
        }
        return null;
    }

    //更改数据
    private object changeData(string str)
    {
        int ni = 0;
        int oldIndex = 0;
        int count = 0;
        int[] tmpData = new int[3];
        ni = str.IndexOf(",", oldIndex);
        while (ni != -1)
        {
            if (LoopChecker.CheckBreaker("NewbieGuldeManager.changeData"))
                break;
            if (count >= tmpData.Length)
                break;
            tmpData[count++] = System.Int32.Parse(str.Substring(oldIndex, ni - oldIndex));

            oldIndex = ni + 1;
            ni = str.IndexOf(",", oldIndex);
        }
        if (count < tmpData.Length)
        {
            tmpData[count] = System.Int32.Parse(str.Substring(oldIndex));
        }
        if (count == 1)
        {
            return new Vector2(tmpData[0], tmpData[1]);
        }
        else if (count == 2)
        {
            return new Vector3(tmpData[0], tmpData[1], tmpData[2]);
        }
        return null;
    }
}
