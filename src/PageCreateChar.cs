/*
 * Runs the character-creation page. It tracks the chosen sex and a remembered career for each sex,
 * shows the career text and plays its music, and cycles models by swipe. It checks the name's
 * display width, sends the create request through the state machine and stores a name key in
 * PlayerPrefs, which PageSelectChar reads. Random names are requested from the server and written
 * into the input when the reply arrives.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;
using System.Text;
using Config;
using CodeDrive.Filter;
using PrireLin.Managers;
using PrireLin;

public class PageCreateChar : MonoBehaviour {

    public GameObject SexSelectView;
    public UIInput NameInput;
    public UILabel txtOperHint;

    public UIButton btnMale;
    public UIButton btnFemale;

    public UILabel txtCharCareer;
    public UILabel txtCharDes;

    private NamesDataTbl tblc = null;

    /// <summary>
    /// msex is 1 for male and 2 for female; careers 100, 200 and 300 map to the warrior, magician
    /// and taoist units, and each sex keeps its own last career.
    /// </summary>
    byte msex = 1;
    short mcareer = 100;
    short mcareer_male = 100;
    short mcareer_female = 100;

    /// <summary>
    /// Wraps forward; for example, index 2 of 3 gives 0.
    /// </summary>
    int nextCharIndex_man
    {
        get
        {
            int next = tempIndex_man + 1;
            if (next >= CreateCharUnitList_Man.Count)
            {
                next = 0;
            }
            return next;
        }
    }

    /// <summary>
    /// Wraps back; for example, index 0 of 3 gives 2.
    /// </summary>
    int lastCharIndex_man
    {
        get
        {
            int last = tempIndex_man - 1;
            if (last < 0)
            {
                last = CreateCharUnitList_Man.Count - 1;
            }
            return last;
        }
    }

    int nextCharIndex_woman
    {
        get
        {
            int next = tempIndex_woman + 1;
            if (next >= CreateCharUnitList_Woman.Count)
            {
                next = 0;
            }
            return next;
        }
    }

    int lastCharIndex_woman
    {
        get
        {
            int last = tempIndex_woman - 1;
            if (last < 0)
            {
                last = CreateCharUnitList_Woman.Count - 1;
            }
            return last;
        }
    }

    int tempIndex_man;
    int tempIndex_woman;

    List<string> firstnamelist = new List<string> {};
    List<string> lastnameWomanList = new List<string> {};
    List<string> lastnameManList = new List<string> {};

    public List<CreateCharUnit> CreateCharUnitList_Man =  new List<CreateCharUnit>();
    public List<CreateCharUnit> CreateCharUnitList_Woman = new List<CreateCharUnit>();

    string LASTCHAR = "LASTCHAR";

    void Start()
    {
        // Sex selection is hidden when the ConfigManager platform check returns true.
        SexSelectView.SetActive(!ManagerTemplate<ConfigManager>.instance.IsBaiduPlatform());

        Pool.GetComponent<UIEventListener>(btnMale).onClick = OnClickbtnMale;
        Pool.GetComponent<UIEventListener>(btnFemale).onClick = OnClickbtnFemale;
    }

    public void InitCreateChar()
    {
        RandomName();
    }
        
    void OnClickbtnMale(GameObject go)
    {
        // Switching sex restores that sex's remembered career in the description and music.
        msex = 1;
        ShowCareerDes();
        MusicManager.instance.PlayMusic("Select_" + mcareer_male.ToString() + "_" + msex.ToString());
    }

    void OnClickbtnFemale(GameObject go)
    {
        msex = 2;
        ShowCareerDes();
        MusicManager.instance.PlayMusic("Select_" + mcareer_female.ToString() + "_" + msex.ToString());
    }

    public void SelectNewChar(CreateCharUnit unit)
    {
        // A career outside the three cases leaves mcareer unchanged.
        switch (unit.career)
        {
            case CreateCharUnit.Career.Warrior:
                mcareer = 100;
                break;
            case CreateCharUnit.Career.Magician:
                mcareer = 200;
                break;
            case CreateCharUnit.Career.Taoist:
                mcareer = 300;
                break;
        }
        switch (unit.sex)
        {
            case CreateCharUnit.Sex.Male:
                msex = 1;
                mcareer_male = mcareer;
                break;
            case CreateCharUnit.Sex.Female:
                msex = 2;
                mcareer_female = mcareer;
                break;
        }
        ShowCareerDes();

        UpdateTempIndex();
    }

    /// <summary>
    /// Maps career 100, 200 or 300 to index 0, 1 or 2 in the current sex's list, so the next swipe
    /// moves from the clicked unit.
    /// </summary>
    void UpdateTempIndex()
    {
        if (msex == 1)
        {
            switch (mcareer)
            {
                case 100:
                    tempIndex_man = 0;
                    break;
                case 200:
                    tempIndex_man = 1;
                    break;
                case 300:
                    tempIndex_man = 2;
                    break;
            }
        }
        else if (msex == 2)
        {
            switch (mcareer)
            {
                case 100:
                    tempIndex_woman = 0;
                    break;
                case 200:
                    tempIndex_woman = 1;
                    break;
                case 300:
                    tempIndex_woman = 2;
                    break;
            }
        }
    }

    public void ShowCareerDes()
    {
         
        short tempcareer;
        // Any msex other than 2 uses the male career.
        if (msex == 2)
            tempcareer = mcareer_female;
        else
            tempcareer = mcareer_male;
        switch (tempcareer)
        {
            case 100:
                txtCharCareer.text = "[ffff00]---- " + OTManager.instance.GetOT("CAREER_WARRIOR") + " ----";
                txtCharDes.text = OTManager.instance.GetOT("CAREER_DES_100");
                break;
            case 200:
                txtCharCareer.text = "[ffff00]---- " + OTManager.instance.GetOT("CAREER_MAGE") + " ----";
                txtCharDes.text = OTManager.instance.GetOT("CAREER_DES_200");
                break;
            case 300:
                txtCharCareer.text = "[ffff00]---- " + OTManager.instance.GetOT("CAREER_TAOIST") + " ----";
                txtCharDes.text = OTManager.instance.GetOT("CAREER_DES_300");
                break;
        }
        MusicManager.instance.PlayMusic("Select_" + tempcareer.ToString() + "_" + msex.ToString());
    }

    public void CreatChar()
    {
        string name = NameInput.value.Replace(" ", string.Empty);

        // Characters above 255 count as 2 and others as 1. For example, two ASCII letters plus two
        // wide characters give 6, which is within the 4–12 range.
        int nlen = getStringWidet(name);
        if (nlen < 4 || nlen > 12)
        {
            txtOperHint.text = "名字长度不符合，请输入4-12个字符";
            // Restarts the hint coroutine, so the hint clears 1 s after the latest failure.
            StopAllCoroutines();
            StartCoroutine(PlayFun());
            return;
        }

        HttpUtil.MarkLoginProgress("CreatCharLogin");

        NetProtocol.AccountCreateRoleReq req = new NetProtocol.AccountCreateRoleReq();
        req.sex = msex;
        // The career sent is the one remembered for the current sex.
        switch (msex)
        {
            case 1:
                req.career = mcareer_male;
                break;
            case 2:
                req.career = mcareer_female;
                break;
        }
        req.user_name = name;
        StateMachine.Instance.Event("CreateRole", req);

        // The stored key comes from the input as typed, encoded by getIntString.
        PlayerPrefs.SetString(LASTCHAR, getIntString(NameInput.value));

    }

    IEnumerator PlayFun()
    {
        DaltaVo.Log(txtOperHint.text);
        yield return new WaitForSeconds(1.0f);
        txtOperHint.text = string.Empty;
        DaltaVo.Log(txtOperHint.text);
    }

    public int getStringWidet(string abc)
    {
        char[] chr = abc.ToCharArray();
        int nlen = 0;
        for (int i = 0; i < chr.Length; ++i)
        {
            if (chr[i] > 255)
            {
                nlen+=2;
            }
            else
            {
                nlen+=1;
            }
        }
        return nlen;
    }
    public string getIntString(string name)
    {
        string scr = string.Empty;
        // Joins the decimal values of the bytes without separators; for example, bytes 65 and 66
        // give "6566".
        var byteArr = Encoding.Default.GetBytes(name);

        foreach (var c in byteArr)
        {
            scr += c.ToString();
        }
        
        return scr;
    }

    public void RandomName()
    {

        NetProtocol.RandomNameReq req = new NetProtocol.RandomNameReq();
        // The server request uses 0 for male and 1 for female, unlike msex's 1 and 2.
        req.sex = msex == 1 ? (byte)0 : (byte)1;

        ProtocolManager.instance.SendMessage((int)NetProtocol.C2G_MessageType.C2G_RandomName, req);
        // The reply handler overwrites the name input with the server's name.
        ProtocolManager.instance.AddProtocolListener((int)NetProtocol.G2C_MessageType.G2C_RandomName, OnGetRandomNameComp);
    }


    void OnGetRandomNameComp(params object[] args)
    {
        NetProtocol.RandomNameResp randomResp = args[1] as NetProtocol.RandomNameResp;

        NameInput.value = randomResp.name;
    }

    public void SwipeChar(Gesture gesture)
    {
        if (msex == 1)
        {
            SwipeChar_Man(gesture);
        }
        else if (msex == 2)
        {
            SwipeChar_Woman(gesture);
        }
    }

    public void SwipeChar_Man(Gesture gesture)
    {
        // Here Right moves to the next unit and Left to the previous, the reverse of
        // PageSelectChar.
        if (gesture.swipe.ToString() == "Right")
        {
            tempIndex_man = nextCharIndex_man;
        }
        else if (gesture.swipe.ToString() == "Left")
        {
            tempIndex_man = lastCharIndex_man;
        }

        CreateCharUnitList_Man[tempIndex_man].SwipeSelectChar();
    }

    public void SwipeChar_Woman(Gesture gesture)
    {
        if (gesture.swipe.ToString() == "Right")
        {
            tempIndex_woman = nextCharIndex_woman;
        }
        else if (gesture.swipe.ToString() == "Left")
        {
            tempIndex_woman = lastCharIndex_woman;
        }

        CreateCharUnitList_Woman[tempIndex_woman].SwipeSelectChar();
    }
}
