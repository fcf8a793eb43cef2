using PrireLin.Managers;
using UnityEngine;

/// <summary>
/// Sign-in with an account typed by the player (when the SDK gave none): the account goes to the
/// account server as the CenterAccountLogin event of AccountState.
/// </summary>
public class PageLocalLogin : MonoBehaviour
{
    public UIInput inputAccount;
    public UIButton btnLogin;
    public UILabel txtHint;

    void Awake()
    {
        Pool.GetComponent<UIEventListener>(btnLogin).onClick = OnClickbtnLogin;
    }

    /// <summary>
    /// Shows the last account used on this device.
    /// </summary>
    public void UpdatePageLocalLogin()
    {
        txtHint.text = string.Empty;
        string account = SettingManager.instance.accountData.LocalAccount;
        if (!string.IsNullOrEmpty(account))
        {
            inputAccount.value = account;
        }
    }

    void OnClickbtnLogin(GameObject go)
    {
        string account = inputAccount.value == null ? string.Empty : inputAccount.value.Trim();
        if (account == string.Empty)
        {
            txtHint.text = "请输入帐号";
            return;
        }
        NetProtocol.CenterAccountLoginReq req = new NetProtocol.CenterAccountLoginReq();
        req.account_name = account;
        req.password = account;
        req.login_key = string.Empty;
        req.platform = ManagerTemplate<ConfigManager>.instance.GetValue("SDK", "Platform");
        req.agent_id = ManagerTemplate<ConfigManager>.instance.GetValue("Agent", "AgentID");
        SettingManager.instance.accountData.LocalAccount = account;
        gameObject.SetActive(false);
        StateMachine.Instance.Event(AccountState.CenterAccountLogin, req);
    }
}
