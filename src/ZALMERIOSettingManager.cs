/*
 * Settings data classes that persist in PlayerPrefs, with the server history kept in StateStorage.
 * Most properties read or write their key directly with no caching, so each get reflects the
 * stored value, and a missing key reads as 0, 0f or an empty string. AccountSettingData keeps a
 * most-recent-first history of at most two servers. SoundSettingData and AutoAtkSettingData write
 * defaults on first run. AutoAtkSettingData stores its per-color pick flags as a string of '0'/'1'
 * characters indexed by color.
 */
using System.Collections.Generic;
using UnityEngine;


//设备
public class DeviceData
{
    #region 设备数据
    public string AndroidVersion
    {
        get { return PlayerPrefs.GetString("AndroidVersion"); }
        set { PlayerPrefs.SetString("AndroidVersion", value); }
    }

    public string DeviceName
    {
        get { return PlayerPrefs.GetString("DeviceName"); }
        set { PlayerPrefs.SetString("DeviceName", value); }
    }
    #endregion
}


//账户相关
public class AccountSettingData
{
	#region 账户数据
	private List<NetProtocol.ServerInfo> _serverHistoryList = new List<NetProtocol.ServerInfo>();
    /// <summary>
    /// Worked cases: [A,B] plus C becomes [C,A,B], trimmed to [C,A]; [A,B] plus A returns
    /// unchanged; [A,B] plus B becomes [B,A,B], trimmed to [B,A].
    /// </summary>
    public void loginServer(NetProtocol.ServerInfo lastInfo)
    {
        // Reading through the property loads the persisted history when the in-memory list is
        // empty, so the front-entry check sees stored data.
        _serverHistoryList = serverHistoryList;

        if (_serverHistoryList.Count > 0)
        {
            if (_serverHistoryList[0].server_id == lastInfo.server_id)
                return;
        }


        _serverHistoryList.Insert(0, lastInfo);
        if (_serverHistoryList.Count > 2)
        {
            _serverHistoryList.RemoveAt(_serverHistoryList.Count - 1);
        }
        // Assigning through the setter is what writes the updated list to StateStorage.
        serverHistoryList = _serverHistoryList;
    }

    public List<NetProtocol.ServerInfo> serverHistoryList
    {
        get 
        {
            // An empty list triggers a reload from "serverInfoHistory"; when nothing is stored,
            // the same empty list is returned.
            if (_serverHistoryList == null || _serverHistoryList.Count==0)
            {
                List<NetProtocol.ServerInfo> oldInfo = StateStorage.LoadData<List<NetProtocol.ServerInfo>>("serverInfoHistory");
                if (oldInfo != null)
                {
                    _serverHistoryList = oldInfo;
                }
                return _serverHistoryList;
            }
            return _serverHistoryList; 
        }
        set 
        {
            _serverHistoryList = value;
            StateStorage.SaveData<List<NetProtocol.ServerInfo>>("serverInfoHistory", value);
        }
    }

    /// <summary>
    /// This returns the most recent server, or a new empty ServerInfo when there is no history, so
    /// callers never receive null.
    /// </summary>
    public NetProtocol.ServerInfo lastServerInfo
    {
        get 
        {
            _serverHistoryList = serverHistoryList;
            if (_serverHistoryList != null && _serverHistoryList.Count > 0)
            {
                return _serverHistoryList[0];
            }
            return new NetProtocol.ServerInfo();
        }
    }

    public string ServerDistrict
    {
        get { return PlayerPrefs.GetString("ServerDistrict"); }
        set { PlayerPrefs.SetString("ServerDistrict", value); }
    }

    public string ServerVersion
    {
        get { return PlayerPrefs.GetString("ServerVersion"); }
        set { PlayerPrefs.SetString("ServerVersion", value); }
    }


    public string LocalAccount
    {
        get { return PlayerPrefs.GetString("LocalAccount"); }
        set { PlayerPrefs.SetString("LocalAccount", value); }
    }

    public string Tickets
    {
        get { return PlayerPrefs.GetString("Tickets"); }
        set { PlayerPrefs.SetString("Tickets", value); }
    }

    public string QuickLoginKey
    {
        get { return PlayerPrefs.GetString("QuickLoginKey"); }
        set { PlayerPrefs.SetString("QuickLoginKey", value); }
    }

    public string LocalPW
    {
        get { return PlayerPrefs.GetString("LocalPW"); }
        set { PlayerPrefs.SetString("LocalPW", value); }
    }
    #endregion
}

//界面
public class UISettingData
{
    #region 界面数据
    public int PotionID
    {
        get { return PlayerPrefs.GetInt("PotionID"); }
        set 
        { 
            PlayerPrefs.SetInt("PotionID", value); 
        }
    }
    #endregion
}
//声音
public class SoundSettingData
{
    #region 声音数据
    public bool IsAutoTranslate
    {
        // Only a stored 1 counts as true, so a missing key reads as false.
        get { return PlayerPrefs.GetInt("IsAutoTranslate")==1; }
        set 
        {
            PlayerPrefs.SetInt("IsAutoTranslate", value ? 1 : 0);
        }
    }

    public float MusicValue
    {
        get { return PlayerPrefs.GetFloat("MusicValue"); }
        set { PlayerPrefs.SetFloat("MusicValue", value); }
    }


    public float SoundValue
    {
        get { return PlayerPrefs.GetFloat("SoundValue"); }
        set { PlayerPrefs.SetFloat("SoundValue", value); }
    }

    public float VoiceValue
    {
        get { return PlayerPrefs.GetFloat("VoiceValue"); }
        set { PlayerPrefs.SetFloat("VoiceValue", value); }
    }

    public float ZoomValue
    {
        get { return PlayerPrefs.GetFloat("ZoomValue"); }
        set { PlayerPrefs.SetFloat("ZoomValue", value); }
    }


    /// <summary>
    /// Only "MusicValue" is checked. When it is absent, all four levels are set to 0.5 and
    /// auto-translate is turned off, then "UPDATE_SOUND_SETTING" is dispatched from
    /// MusicManager.instance. When it is present, nothing is written and no event is sent.
    /// </summary>
    public void Init()
    {
        if (!PlayerPrefs.HasKey("MusicValue"))
        {
            PlayerPrefs.SetFloat("MusicValue", 0.5f);
            PlayerPrefs.SetFloat("SoundValue", 0.5f);
            PlayerPrefs.SetFloat("VoiceValue", 0.5f);
            PlayerPrefs.SetFloat("ZoomValue", 0.5f);
            IsAutoTranslate = false; 
            PrireLin.Managers.EventManager.instance.DispatchEvent(MusicManager.instance, "UPDATE_SOUND_SETTING");            
        }

    }
    #endregion
}

//自动打怪
public class AutoAtkSettingData
{
    #region 自动数据
    public int IsMaskGuild
    {
        get { return PlayerPrefs.GetInt("IsMaskGuild"); }
        set { PlayerPrefs.SetInt("IsMaskGuild", value); }
    }

    public int PlayerCountValue
    {
        get { return PlayerPrefs.GetInt("PlayerCountValue"); }
        set { PlayerPrefs.SetInt("PlayerCountValue", value); }
    }

    public int IsMaskTeam
    {
        get { return PlayerPrefs.GetInt("IsMaskTeam"); }
        set { PlayerPrefs.SetInt("IsMaskTeam", value); }
    }

    public int IsHPProtected
    {
        get { return PlayerPrefs.GetInt("IsHPProtected"); }
        set { PlayerPrefs.SetInt("IsHPProtected", value); }
    }

    public int IsMPProtected
    {
        get { return PlayerPrefs.GetInt("IsMPProtected"); }
        set { PlayerPrefs.SetInt("IsMPProtected", value); }
    }

    public float LimitHPValue
    {
        get { return PlayerPrefs.GetFloat("LimitHPValue"); }
        set { PlayerPrefs.SetFloat("LimitHPValue", value); }
    }

    public float LimitMPValue
    {
        get {
            return PlayerPrefs.GetFloat("LimitMPValue"); }
        set { PlayerPrefs.SetFloat("LimitMPValue", value); }
    }

    public int HPItemID
    {
        get 
        {
            int id = PlayerPrefs.GetInt("HPItemID");
            // A stored 0, which includes a missing key, is replaced by the same default id that
            // Init writes, so this getter never returns 0.
            if (id == 0)
            {
                id = 201003;
            }
            return id;
        }
        set 
        {
            PlayerPrefs.SetInt("HPItemID", value);
        }
    }

    public int MPItemID
    {
        get
        {
            int id = PlayerPrefs.GetInt("MPItemID");
            // As with HPItemID, 0 or a missing key falls back to the default id that Init writes.
            if (id == 0)
            {
                id = 201006;
            }
            return id;
        }
        set
        {
            PlayerPrefs.SetInt("MPItemID", value);
        }
    }

    public int IsPickCoin
    {
        get { return PlayerPrefs.GetInt("IsPickCoin"); }
        set { PlayerPrefs.SetInt("IsPickCoin", value); }
    }

    public int IsPickEquip
    {
        get { return PlayerPrefs.GetInt("IsPickEquip"); }
        set { PlayerPrefs.SetInt("IsPickEquip", value); }
    }

    public int IsPickStone
    {
        get { return PlayerPrefs.GetInt("IsPickStone"); }
        set { PlayerPrefs.SetInt("IsPickStone", value); }
    }

    public int IsPickMedic
    {
        get { return PlayerPrefs.GetInt("IsPickMedic"); }
        set { PlayerPrefs.SetInt("IsPickMedic", value); }
    }

    public int IsPickAllItem
    {
        get { return PlayerPrefs.GetInt("IsPickAllItem"); }
        set { PlayerPrefs.SetInt("IsPickAllItem", value); }
    }


    /// <summary>
    /// This holds a cached copy of the pick-color string. It is filled by the PickColorEquipData
    /// setter or lazily by CanPickColorEquip. Init writes the key directly and bypasses the setter,
    /// so an already-filled cache keeps its old characters.
    /// </summary>
    public char[] colorValueCharArr;  
    public string PickColorEquipData
    {
        // The property reads and writes the key "IsPickSpecialEquip", not a key named after
        // itself.
        get { return PlayerPrefs.GetString("IsPickSpecialEquip"); }    
        set {
            PlayerPrefs.SetString("IsPickSpecialEquip", value);
            colorValueCharArr = value.ToCharArray();
        }
    }


     /// <summary>
     /// Overwrites every auto-attack key unconditionally. CheckToInit calls it on first run, and
     /// the SettingManager role-creation handler calls it as well.
     /// </summary>
     public void Init()
     {
         PlayerPrefs.SetInt("IsMaskGuild",0);//IsMaskGuild
         PlayerPrefs.SetInt("IsMaskTeam",0);//IsMaskTeam
         PlayerPrefs.SetInt("PlayerCountValue",10);//PlayerCountValue

         PlayerPrefs.SetInt("IsHPProtected", 1);
         PlayerPrefs.SetInt("IsMPProtected", 1);

         PlayerPrefs.SetFloat("LimitHPValue",0.7f);
         PlayerPrefs.SetInt("HPItemID",201003);
         PlayerPrefs.SetFloat("LimitMPValue", 0.2f);// Limit
         PlayerPrefs.SetInt("MPItemID", 201006);//Item

         PlayerPrefs.SetInt("IsPickCoin",1);//IsPickCoin
         PlayerPrefs.SetInt("IsPickEquip", 1);//IsPickEquip
         PlayerPrefs.SetInt("IsPickStone", 1);//IsPickStone
         PlayerPrefs.SetInt("IsPickMedic", 1);//IsPickMedic
         PlayerPrefs.SetInt("IsPickAllItem", 1);//IsPickAllItem
         // In "01111", index 0 is '0' and indexes 1 to 4 are '1'.
         PlayerPrefs.SetString("IsPickSpecialEquip", "01111");//PickColorEquipData
     }

     /// <summary>
     /// With "01111": color 0 gives false, color 2 gives true, and color 5 gives false because the
     /// length 5 is not greater than 5.
     /// </summary>
     public bool CanPickColorEquip(int color)
     {

         if (colorValueCharArr==null)
         {
             // A missing key reads as an empty string, which gives an empty array and makes every
             // color false.
             colorValueCharArr = PickColorEquipData.ToString().ToCharArray();
         }

         if (colorValueCharArr.Length > color)
         {
             if (colorValueCharArr[color] == '1')
             {
                 return true;
             }
             else
             {
                 return false;
             }
         }
         else
         {
             return false;
         }
     }

     public void CheckToInit()
     {
         // The presence of "IsHPProtected" serves as the marker that Init has already run.
         if (!PlayerPrefs.HasKey("IsHPProtected"))
         {
             Init();
         }
     }
    #endregion
}
