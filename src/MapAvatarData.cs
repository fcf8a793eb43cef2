/*
 * Holds one map avatar's state: its id and player type, its scene GameObject, its PlayerVO and a
 * hero flag. CreateAvatarData builds an instance from a PlayerVO and a view, MapAvatarManager
 * stores it under AvatarKey, and Reset drops the references when the avatar is recycled.
 */
using UnityEngine;
using NetProtocol;


public class MapAvatarData
{
    public long AvatarID;
    public PlayerData.PlayerType AvatarType;
    private GameObject avatar;
    public PlayerData AvatarDetailInfo;
    public GameObject AvatarView
    {
        get { return avatar; }
    }

    private PlayerVO _playerVO;
    private PlayerView _playerView;

    
    private PlayerVO vo;

    private bool isHero;

    public bool IsHero
    {
        get { return isHero; }
    }

    public PlayerVO PlayerVO
    {
        get
        {
            return vo;
        }
    }

    public PlayerView PlayerView
    {
        get
        {            
            // The component is looked up lazily from the view and cached; a component that reports
            // IsAvailable is dropped and the getter returns null.
            if (_playerView == null && AvatarView != null)
            {
                _playerView = AvatarView.GetComponent<PlayerView>();
                if (_playerView != null && _playerView.IsAvailable())
                {
                    _playerView = null;
                }
            }
            return _playerView;
        }
    }

    public void SetVO(PlayerVO obj)
    {
        vo = obj;
    }

    public void SetAvatar(GameObject obj)
    {
        avatar = obj;
    }

    public string AvatarKey
    {
        get
        {
            // Id and type name are joined with no separator, e.g. 42 and NPC give "42NPC";
            // MapAvatarManager builds its lookup keys the same way.
            return AvatarID + AvatarType.ToString();
        }
    }

    /// <summary>
    /// 创建Avater对象
    /// </summary>
    /// <param name="rs"></param>
    /// <param name="view"></param>
    /// <param name="isHero"></param>
    /// <returns></returns>
    public static MapAvatarData CreateAvatarData(PlayerVO rs, GameObject view, bool isHero = false)
    {
        // Marks the view to survive scene loads, so it stays alive until it is recycled or
        // destroyed.
        GameObject.DontDestroyOnLoad(view);

        MapAvatarData ret = new MapAvatarData();
        ret.isHero = isHero;
        ret.AvatarID = rs.playerID;

        ret.AvatarType = rs.type;   //设置的玩家类型
        ret.SetAvatar(view);
        ret.SetVO(rs);
        
        return ret;
    }

    public void Reset()
    {
        _playerVO = null;
        // Clearing the cached component lets the PlayerView getter resolve it again from a newly
        // assigned view.
        _playerView = null;
        avatar = null;
        AvatarDetailInfo = null;
        vo = null;
    }
}
