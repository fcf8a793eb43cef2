using System.Collections.Generic;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// Shows the role panel in the Login scene: the roles of the account (none: character creation
/// at once; on a role change, the roles of the last account login), the creation page on
/// LOGIN_PREPARE_CREATE_ROLE, and a failed enter or create (ACCOUNT_ENTER_COMP with a code below
/// 101) back on the page with its code.
/// </summary>
public class LoginMediator : Mediator
{
    public new static string NAME = "LoginMediator";
    public const string LOGIN_PANEL = "UI/Prefab/Login/LoginPanel";
    public const string CHAR_UNIT = "UI/Prefab/Login/CharUnit";

    private static RoleSnapshot[] lastRoles;
    private LoginView _UI;

    public LoginMediator(object data)
        : base(NAME)
    {
        GameObject go = Pool.Get(LOGIN_PANEL, Scene.Instance.uiLayer);
        _UI = go == null ? null : go.GetComponent<LoginView>();
        // A role change (ChangeRoleResp) shows the roles of the last account login again.
        if (data is AccountLoginResp)
        {
            lastRoles = (data as AccountLoginResp).role_list;
        }
        ShowRoles(lastRoles == null ? new RoleSnapshot[0] : lastRoles);
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> rst = new List<string>();
        rst.Add("LOGIN_PREPARE_CREATE_ROLE");
        rst.Add("ACCOUNT_ENTER_COMP");
        return rst;
    }

    public override void HandleNotification(INotification notification)
    {
        if (_UI == null)
        {
            return;
        }
        switch (notification.Name)
        {
            case "LOGIN_PREPARE_CREATE_ROLE":
                _UI.pageSelectChar.gameObject.SetActive(false);
                _UI.pageCreateChar.gameObject.SetActive(true);
                _UI.pageCreateChar.InitCreateChar();
                break;
            case "ACCOUNT_ENTER_COMP":
                int code = (int)notification.Body;
                if (code < 101)
                {
                    SendNotification("LOADING_CLOSE_LOAD");
                    _UI.pageCreateChar.txtOperHint.text = "角色登录失败:" + code;
                }
                break;
        }
    }

    /// <summary>
    /// The page's units grow to the number of roles.
    /// </summary>
    private void ShowRoles(RoleSnapshot[] roles)
    {
        if (_UI == null)
        {
            return;
        }
        _UI.pageCreateChar.gameObject.SetActive(false);
        _UI.pageSelectChar.gameObject.SetActive(true);
        List<CharUnit> units = _UI.pageSelectChar.CharUnitList;
        while (units.Count < roles.Length)
        {
            GameObject go = Pool.Get(CHAR_UNIT, _UI.pageSelectChar.transform);
            if (go == null)
            {
                break;
            }
            go.name = "CharUnit" + units.Count;
            units.Add(Pool.GetComponent<CharUnit>(go));
        }
        _UI.pageSelectChar.UpdateCharList(roles);
    }

    public override void OnRegister()
    {
    }

    public override void OnRemove()
    {
        if (_UI != null)
        {
            Pool.Recycle(_UI.gameObject, true);
            _UI = null;
        }
    }
}
