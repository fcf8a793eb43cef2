/*
 * The main mount panel. OnEnable sends MOUNT_OPEN_PANEL and takes a snapshot of MountManager's
 * current mount info. ShowInfo redraws the properties and opens the level-up effect panel when the
 * response's cfg_id differs from the snapshot. UpDown switches between the ride and dismount
 * buttons, and UpDownRideBT requests the state opposite to the current one.
 */
using UnityEngine;
using Config;
using NetProtocol;
using ProtoBuf;
using PureMVC.Patterns;

public class NewRidePanel : UIViewBase
{

    ////>----------------坐骑主界面
    public NewRideProperty nRideProperty;


    public UIButton nUpRideBT;
    public UIButton nDownRideBT;

    private NetProtocol.MountGetResp cfg;


    /// <summary>
    /// 坐骑上下按钮
    /// </summary>
    public void UpDownRideBT()
    {
        NetProtocol.MountUpDownWillingReq re = new NetProtocol.MountUpDownWillingReq();
        // An oper_type of 1 produces a request for 0; any other value produces a request for 1.
        re.oper_type = (byte)((ManagerTemplate<MountManager>.instance.MountInfo.oper_type == 1) ? 0 : 1);
        Facade.Instance.SendNotification(NewRideCommand.NAME, re,NewRideNotes.MOUNT_UP_DOWN_WILL);

    }

  

    void Start()
    {
        // 坐骑红点
        RedPointNode rootNode = ManagerTemplate<RedPointManager>.instance.rootNode;
        // On Start the MOUNT_MAIN red-point node is marked as read.
        RedPointNode nodetwo = rootNode.getNode("MOUNT_MAIN");

        nodetwo.OnRead();
        


       
    }

    void OnEnable()
    {
       
        Facade.Instance.SendNotification(NewRideNotes.MOUNT_OPEN_PANEL);

        // The snapshot becomes the baseline that later responses are compared against to detect a
        // change of config.
        cfg = ManagerTemplate<MountManager>.instance.MountInfo;
        

    }

    /// <summary>
    /// 坐骑上下返回
    /// </summary>
    /// <param name="rep"></param>
    public void UpDown(NetProtocol.MountUpDownResp rep)
    {
        // Any oper_type other than 0 or 1 leaves both buttons as they are.
        if (rep.oper_type == 0)
        {
            nUpRideBT.gameObject.SetActive(true);
            nDownRideBT.gameObject.SetActive(false);
        }
        else if (rep.oper_type == 1)
        {
            nUpRideBT.gameObject.SetActive(false);
            nDownRideBT.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 显示坐骑主界面
    /// </summary>
    /// <param name="rep"></param>
    public void ShowInfo(NetProtocol.MountGetResp rep)
    {
        
        PlayFun(rep);
    }

    private  void PlayFun(NetProtocol.MountGetResp rep)
    {
        nRideProperty.showInfoProperty(rep);


        long id = rep.cfg_id;
        // For example, with a snapshot cfg_id of 101, a response carrying 102 updates the snapshot
        // and plays the effect once. A second response carrying 102 does not play it again.
        if (cfg.cfg_id != id)
        {
            cfg = rep;

            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Ride/EffectLVUp");
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void ClosePanel()
    {
        
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Ride/NewRidePanel");
    }


    /// <summary>
    /// 刷新货币信息
    /// </summary>
    public void _RefreshCoin()
    {
        this.nRideProperty._RefreshCoins();
    }

}
