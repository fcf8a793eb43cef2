/*
 * Disconnect notice panel. setInfo closes the socket, turns the numeric code into a CloseType,
 * picks which buttons show, sets the message and sends an error report. ReConnect checks the
 * network, stops DefenseVirus, hides the panel and restarts the state machine at SdkState or
 * PreGameState depending on the type. Restart runs the callback supplied to setInfo, which the
 * countdown-style RestartTips panel uses.
 */
using UnityEngine;
using System;
using PrireLin.Managers;

//关停显示提示类
public class ClosePanel : Panel
{
    /// <summary>
    /// Values are not consecutive: 3 and 7 through 97 are undefined.
    /// </summary>
    public enum CloseType
    {
        AccServerClose = 0,      //账户服连接异常
        NetworkException = 1,    //网络连接异常
        LoginOtherLocation = 2,  //异地登陆
        GameServerClose = 4,     //游戏服返回 重新登陆
        FullServer = 5,          //人数过多请稍后重试
        RestartTips = 6,         //显示掉线倒计时ui

        Timeout = 98,            //连接超时
        ChangeGameServer = 99,   //连游戏服提示需要切换
        NetWorkClose = 100,        //原网络判断断开         
    }

    public UILabel lab;       //关闭后的提示文字框
    public UIButton BtnQuit;  //退出  按钮  
    public UIButton BtnReconnect;//重新链接  按钮  
    public UIButton BtnClose;     //全服连接时需要的  关闭此界面的按钮
    public UIButton BtnRestart;   //倒计时时的立即重连按钮

    private int type;
    private ClosePanel.CloseType enumType;
    /// <summary>
    /// Callback passed to setInfo, run by Restart with this panel as its argument.
    /// </summary>
    private Action<ClosePanel> restartAction;

    /// <summary>
    /// 设置 服务器给的错误码 和提示信息
    /// </summary>
    public void setInfo(int type, string message = "", Action<ClosePanel> restartAction = null)
    {
        // The socket is closed before anything is shown, so this panel always follows a dropped
        // connection.
        SocketManager.instance.Close();

        this.type = type;            
        // Enum.Parse accepts any numeric string, so an undefined code such as 3 becomes
        // (CloseType)3 and takes the default branches below.
        enumType = (CloseType)Enum.Parse(typeof(CloseType), type.ToString());

        //根据 错误码的 类型 分类
        SetStyle();
        // Only RestartTips shows the message argument; every other type uses fixed text, and
        // FullServer falls to the default text.
        SetMsg(message);
         
        this.restartAction = restartAction;
    }

    private void SetMsg(string message)
    {
        switch (enumType)
        {
            case CloseType.AccServerClose:
                lab.text = "账户服断开了连接";
                break;
            case CloseType.NetworkException:
                lab.text = "连接超时，请重新连接";
                break;
            case CloseType.LoginOtherLocation:
                lab.text = "你的账号在异地登录，你断开了连接";
                break;
            case CloseType.GameServerClose:
                lab.text = "游戏服务器关闭";
                break;
            case CloseType.RestartTips:
                lab.text = message;
                break;
            case CloseType.Timeout:
                lab.text = "网络连接超时，请重新连接";
                break;
            case CloseType.NetWorkClose:
                lab.text = "网络断开";
                break;
            case CloseType.ChangeGameServer:
                lab.text = "游戏服连接异常，请切换游戏服!";
                break;
            default:
                lab.text = "网络异常，请重试!";
                break;
        }

        // Every setInfo sends one report made of the enum name and the text now on the label.
        HttpUtil.instance.ErrorReport(enumType.ToString() +  "  msg:  " +lab.text);
    }

    //根据类型显示 ui  界面显示的按钮
    private void SetStyle()
    {
        // Exactly one button group is shown: restart only for RestartTips, close only for
        // FullServer and ChangeGameServer, quit plus reconnect otherwise.
        switch (enumType)
        {
            case CloseType.RestartTips:
                BtnRestart.gameObject.SetActive(true);
                BtnQuit.gameObject.SetActive(false);
                BtnReconnect.gameObject.SetActive(false);
                BtnClose.gameObject.SetActive(false);
                break;
            case CloseType.FullServer:
            case CloseType.ChangeGameServer:
                BtnRestart.gameObject.SetActive(false);
                BtnQuit.gameObject.SetActive(false);
                BtnReconnect.gameObject.SetActive(false);
                BtnClose.gameObject.SetActive(true);
                break;
            default:
                BtnRestart.gameObject.SetActive(false);
                BtnQuit.gameObject.SetActive(true);
                BtnReconnect.gameObject.SetActive(true);
                BtnClose.gameObject.SetActive(false);
                break;
        }
    }

    //先 调用 此ui 的返回方法            
    public void Restart()
    {
        // With no callback supplied, Restart does nothing.
        if (restartAction != null)
        {
            restartAction(this);
        }
    }

    //再调用 重连界面
    public void OnClose()
    {
        Close();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }


    //重连方法
    public void ReConnect()
    {
        // Without a network the panel stays open and only the label changes, so the player can
        // retry.
        if (!SDKManager.instance.SDKWifi.IsNetworkConnecting())//wifi变量自己 赋值的 
        {
            lab.text = "网络连接异常，请先设置网络！";
            return;
        }

        // The frame-rate sampler is stopped before switching state; its PlayGo can start it again
        // later.
        if (DefenseVirus.In != null)
        {
            DefenseVirus.In.Clear();
        }
        OnClose();
        // AccServerClose restarts from SdkState; NetworkException and Timeout go to PreGameState
        // with "Reconnect", every other type with "Relogin".
        switch (enumType)
        {
            case CloseType.AccServerClose:
                StateMachine.Instance.Init<SdkState>();
                break;
            case CloseType.NetworkException:             
                StateMachine.Instance.Init<PreGameState>("Reconnect",0.1f);
                break;
            case CloseType.GameServerClose:
                StateMachine.Instance.Init<PreGameState>("Relogin", 0.1f);
                break;
            case CloseType.FullServer:
                StateMachine.Instance.Init<PreGameState>("Relogin", 0.1f);
                break;
            case CloseType.Timeout:
                StateMachine.Instance.Init<PreGameState>("Reconnect", 0.1f);
                break;
            case CloseType.ChangeGameServer:
                StateMachine.Instance.Init<PreGameState>("Relogin", 0.1f);
                break;
            default:
                StateMachine.Instance.Init<PreGameState>("Relogin", 0.1f);
                break;
        }
    }

    public void CloseGame()
    {
        SDKManager.instance.Exit();
    }
}
