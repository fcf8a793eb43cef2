/*
 * Runs the character-selection page. Server roles fill the CharUnit slots in order, and the role
 * whose name key matches the stored LASTCHAR value is preselected, or the first role if none
 * matches. Swipes move a wrapping index over the units, and the enter button sends a login-enter
 * request for the selected role and stores its key. An empty role list leads to character
 * creation.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;
using System.Text;
using PrireLin.Managers;
using PrireLin;

public class PageSelectChar : MonoBehaviour {
    public UIButton btnEnterGame;
    public UIButton btnBackSelectServer;

    public List<CharUnit> CharUnitList = new List<CharUnit>();

    private NetProtocol.RoleSnapshot mSelectRole;

    string LASTCHAR = "LASTCHAR";

    /// <summary>
    /// Wraps forward over CharUnitList; for example, index 2 of 3 gives 0.
    /// </summary>
    int nextCharIndex
    {
        get
        {
            int next = tempCharIndex + 1;
            int count = CharUnitList.Count;
            if(next >= count)
            {
                next = 0;
            }
            return next;
        }
    }

    /// <summary>
    /// Wraps back; for example, index 0 of 3 gives 2.
    /// </summary>
    int lastCharIndex
    {
        get
        {
            int last = tempCharIndex - 1;
            int count = CharUnitList.Count;
            if(last < 0)
            {
                last = count - 1;
            }
            return last;
        }
    }
    
    int firstCharIndex = 0;
    int tempCharIndex = 0;

    /// <summary>
    /// Blocks repeat clicks; Update clears it once delayIndex reaches 200, which takes about 201
    /// frames.
    /// </summary>
    bool IsClickedButton = false;
    int delayIndex;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnEnterGame).onClick = OnClickbtnEnterGame;
    }

    void OnClickbtnEnterGame(GameObject go)
    {
        if (IsClickedButton) return;
        // The lock is set even when no role is selected.
        IsClickedButton = true;
        if (mSelectRole != null)
        {
            HttpUtil.MarkLoginProgress("SelectCharLogin");
            NetProtocol.AccountEnterReq req = new NetProtocol.AccountEnterReq();
            req.device = ManagerTemplate<SDKManager>.instance.GetDeviceID();
            req.user_id = mSelectRole.user_id;

            StateMachine.Instance.Event("LoginEnter", req);

            PlayerPrefs.SetString(LASTCHAR, getIntString(mSelectRole.user_name));
        }
    }

    void Update()
    {
        if (IsClickedButton)
        {
            if (delayIndex++ == 200)
            {
                delayIndex = 0;
                IsClickedButton = false;
            }
        }
    }

    public void UpdateCharList(NetProtocol.RoleSnapshot[] list)
    {
        // Clears every unit first so that units beyond the new list show nothing; role i then
        // fills unit i.
        ClearCharList();

        for (int i = 0; i < list.Length; i++ )
        {
            CharUnitList[i].UpdateCharUnit(list[i]);
        }

        if(list.Length > 0)
        {
            //SelectCharName
            string LastChar = PlayerPrefs.GetString(LASTCHAR);

            int index = 0;
            NetProtocol.RoleSnapshot tempRole = null;
            foreach (var role in list)
            {
                // Uses the same byte-join key as PageCreateChar, so a role created on this device
                // is matched by its name.
                string key = getIntString(role.user_name);
                if(key == LastChar)
                {
                    tempRole = list[index];
                    break;
                }
                index ++;
            }

            if(tempRole == null)
            {
                tempRole = list[0];
                index = 0;
            }

            // Compares by reference to find the unit that now holds this snapshot.
            int roleIndex = CharUnitList.FindIndex(e => e.roledata == tempRole);

            if (roleIndex != -1)
            {
                // Selection of the unit waits two end-of-frame yields.
                StartCoroutine(DelaySelectCharUnit(roleIndex));
                firstCharIndex = roleIndex;
                tempCharIndex = firstCharIndex;               
            }

            SelectChar(tempRole);
        }
        else
        {
            // Scheduled through Invoke by name with zero delay instead of being called directly.
            Invoke("PrepareCreateChar", 0);
        }
    }

    IEnumerator DelaySelectCharUnit(int index)
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        CharUnitList[index].SelectChar();
    }

    public void ReSelectChar()
    {
        CharUnitList[firstCharIndex].SelectChar();
    }

    string getIntString(string name)
    {
        string scr = string.Empty;
        var byteArr = Encoding.Default.GetBytes(name);

        foreach (var c in byteArr)
        {
            scr += c.ToString();
        }

        return scr;
    }

    public void SelectChar(NetProtocol.RoleSnapshot roledata)
    {
        // Reselecting the same role changes nothing, and the swipe index moves only when a unit
        // holds the role.
        if (this.mSelectRole != roledata)
        {
            mSelectRole = roledata;

            int roleIndex = CharUnitList.FindIndex(e => e.roledata == mSelectRole);

            if (roleIndex != -1)
            {
                tempCharIndex = roleIndex;
            }
        }
    }

    public void PrepareCreateChar()
    {
        Facade.Instance.SendNotification("LOGIN_PREPARE_CREATE_ROLE");
    }

    void ClearCharList()
    {
        foreach (var unit in CharUnitList)
        {
            if (unit != null)
            {
                unit.ClearCharUnit();
            }
        }
    }

    public void SwipeChar(Gesture gesture)
    {
        // Here Left moves to the next unit and Right to the previous.
        if (gesture.swipe.ToString() == "Left")
        {
            tempCharIndex = nextCharIndex;
        }
        else if (gesture.swipe.ToString() == "Right")
        {
            tempCharIndex = lastCharIndex;
        }

        CharUnitList[tempCharIndex].SelectChar();
    }
}
