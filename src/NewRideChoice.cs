/*
 * Lets the player page along the mount chain to preview other mounts. sendResptoChoice must be
 * called first to set the base config and response. Each arrow press moves _newcfg forward through
 * nextId or back through GetLastMountCfgByNextID, then publishes it as MountManager.ShowMount and
 * loads its image. It then shows either the plain properties, when the previewed mount is the
 * current one, or a comparison against the current mount. UpdateColor darkens and locks any mount
 * whose id is above the base config's id.
 */
using System.Collections.Generic;
using UnityEngine;
using Config;
using NetProtocol;
using ProtoBuf;



public class NewRideChoice : MonoBehaviour
{
    public TextureAssetLoader rideImageLoader;

    public NewRideProperty ridepro;

    public UIButton nRightBt;
    public UIButton nLeftBt;

    public UISprite nMountNameSp;

    public UISprite nLockSp;

    /// <summary>
    /// 坐骑信息
    /// </summary>
    private Config.Mountcfg infocfg;

    /// <summary>
    /// This is the server response used for both the property view and the comparison.
    /// </summary>
    private NetProtocol.MountGetResp inforesp;


    //查看坐骑用的变量
    private  Config.Mountcfg _newcfg;


    public List<PropertyUnit> propertyUnitList = new List<PropertyUnit>();
    public List<PropertyUnit> normal_propertyUnitList = new List<PropertyUnit>();

    void Start()
    {
        Pool.GetComponent<UIEventListener>(nRightBt).onClick = RightArrow;
        Pool.GetComponent<UIEventListener>(nLeftBt).onClick = LeftArrow;
    }


    public void RightArrow(GameObject go)
    {
        // The first press starts paging from the base config.
        if (_newcfg == null)
        {
            _newcfg = infocfg;
        }

        // At the end of the chain the press changes nothing.
        if (_newcfg.nextId == 0)
        {
            return;
        }

        _newcfg = ManagerTemplate<MountManager>.instance.GetMountCfg(_newcfg.nextId);
        ManagerTemplate<MountManager>.instance.ShowMount = _newcfg;
        rideImageLoader.SetAsset(_newcfg.panelResourceId);
        UpdateColor();

        Config.Mountcfg cur = ManagerTemplate<MountManager>.instance.CurMountcfg;
        // This is a reference comparison. When the previewed config is the same object as the
        // current mount, the plain property view is shown; otherwise the name sprite is set and
        // argAttr1 of the current mount is compared with argAttr1 of the previewed one.
        if (cur == _newcfg)
        {
            ridepro.showInfoProperty(inforesp);
        }
        else
        {
            nMountNameSp.spriteName = _newcfg.paintResourceId;

            ManagerTemplate<MountManager>.instance.SetComparePropertyField_com(propertyUnitList, cur.argAttr1, _newcfg.argAttr1, inforesp, cur);
        }

        // After a step to the right, a step back is always possible, so the left button is shown.
        // The right button is hidden once the chain ends.
        nLeftBt.gameObject.SetActive(true);
        if (_newcfg.nextId == 0)
        {
          
            nRightBt.gameObject.SetActive(false);
        }
    }

    public void LeftArrow(GameObject go)
    {
        if (_newcfg == null)
        {
            _newcfg = infocfg;
        }

        // The previous mount is the config whose nextId equals this id. A null result means this
        // is the start of the chain.
        Config.Mountcfg lastcfg = ManagerTemplate<MountManager>.instance.GetLastMountCfgByNextID( _newcfg.id);

        if (lastcfg == null )
        {
            return;
        } 

        _newcfg = lastcfg;
        ManagerTemplate<MountManager>.instance.ShowMount = _newcfg;
        rideImageLoader.SetAsset(_newcfg.panelResourceId);
        UpdateColor();

        Config.Mountcfg cur = ManagerTemplate<MountManager>.instance.CurMountcfg;
        if (cur == _newcfg)
        {
            ridepro.showInfoProperty(inforesp);


        }
        else
        {


            nMountNameSp.spriteName = _newcfg.paintResourceId;
            
            ManagerTemplate<MountManager>.instance.SetComparePropertyField_com(propertyUnitList, cur.argAttr1, _newcfg.argAttr1, inforesp, cur);
        }

        nRightBt.gameObject.SetActive(true);
        // The left button is hidden when the new position has no predecessor of its own.
        if (ManagerTemplate<MountManager>.instance.GetLastMountCfgByNextID(_newcfg.id) == null)
        {
          

            nLeftBt.gameObject.SetActive(false);
        }

    }




    /// <summary>
    /// 颜色
    /// </summary>
    void UpdateColor()
    {
        // Ids are compared numerically. For example, with a base id of 3, previewing id 5 gives a
        // black texture and shows the lock, while previewing id 2 or 3 shows white with no lock.
        if (infocfg.id < _newcfg.id)
        {


            rideImageLoader.GetComponent<UITexture>().color = Color.black;
            nLockSp.gameObject.SetActive(true);
        }
        else
        {
            rideImageLoader.GetComponent<UITexture>().color = Color.white;
            nLockSp.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// _newcfg is not reset here, so the next arrow press continues from the last previewed mount.
    /// </summary>
    public  void sendResptoChoice(NetProtocol.MountGetResp rep,Config.Mountcfg cfg)
    {
        
        this.infocfg = cfg;
        this.inforesp = rep;
    }



}
