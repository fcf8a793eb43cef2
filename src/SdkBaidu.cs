/*
 * Handles three native message codes: 1 completes a login, 2 logs in again with a switched
 * account, and 3 returns to a login state after logout; any other code is ignored. For codes 2 and
 * 3 the reaction depends on the current state. From SdkState, AccountState or GameState it resets
 * straight to SdkState. From any other state it first moves to PreGameState and schedules a
 * delayed Relogin event.
 */
using ValraDor.Collections;
public class SdkBaidu : SDK
{
    protected override string GetSDKClass()
    {
        return "com.zalmerio.kj.xproject.platform.sdk_baidu.SdkBaidu";
    }

    protected override void OnMessage(int code, string data)
    {
        switch (code)
        {
            //登录
            case 1:
                {
                    var loginInfo = new SDKManager.SDKLoginInfo();
                    LoginInfoBaidu loginInfoBaidu = ParseData<LoginInfoBaidu>(data);
                    loginInfo.userName = loginInfoBaidu.UserName;
                    loginInfo.loginKey = loginInfoBaidu.AccessToken;
                    SDK.LoginComplete(loginInfo);
                    break;
                }
            //切换账号
            case 2:
                {
                    var loginInfo = new SDKManager.SDKLoginInfo();
                    LoginInfoBaidu loginInfoBaidu = ParseData<LoginInfoBaidu>(data);
                    loginInfo.userName = loginInfoBaidu.UserName;
                    loginInfo.loginKey = loginInfoBaidu.AccessToken;

                    // From these three states the flow resets to SdkState and completes the new
                    // login within the same call, with no delay.
                    if (StateMachine.Instance.IsCurrentState<SdkState>() ||
                        StateMachine.Instance.IsCurrentState<AccountState>() ||
                        StateMachine.Instance.IsCurrentState<GameState>())
                    {
                        StateMachine.Instance.Init<SdkState>(null, null);
                        StateMachine.Instance.Event("SDK_INIT_EX", true);
                        SDK.LoginComplete(loginInfo);
                    }
                    else
                    {
                        StateMachine.Instance.Init<PreGameState>();
						// The closure captures loginInfo and runs when the delayed Relogin event
						// fires. It starts a hidden loading screen with an empty description, then
						// raises SDK_INIT_EX and completes the login, in that order.
						System.Action action = ()=>{
							LoadingData loadingData = new LoadingData();
							loadingData.isHidden = true;
							loadingData.isShowDesc = true;
							loadingData.desc= string.Empty;
							PureMVC.Patterns.Facade.Instance.SendNotification("LOADING_START_LOAD", loadingData);
							StateMachine.Instance.Event("SDK_INIT_EX", true);
							SDK.LoginComplete(loginInfo);
						};
                        // The delay is 1 second, and the action travels as the only event
                        // argument.
                        StateMachine.Instance.DelayEvent(1f, "Relogin", new object[] { action });
                    }
                    break;
                }
            //账号注销
            case 3:
                {
                    if (StateMachine.Instance.IsCurrentState<SdkState>() ||
                        StateMachine.Instance.IsCurrentState<AccountState>() ||
                        StateMachine.Instance.IsCurrentState<GameState>())
                    {
                        StateMachine.Instance.Init<SdkState>();
                    }
                    else
                    {
                        StateMachine.Instance.Init<PreGameState>();
                        // This is the same delayed Relogin as in the switch case, but it carries
                        // no action, so no login is completed.
                        StateMachine.Instance.DelayEvent(1f, "Relogin");
                    }

                    break;
                }
        }
    }

    public class LoginInfoBaidu
    {
        public string UserName;
        public string AccessToken;
    }
}
