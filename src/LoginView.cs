using UnityEngine;

/// <summary>
/// The role panel of the Login scene: the role selection page and the character creation page.
/// </summary>
public class LoginView : MonoBehaviour
{
    public PageSelectChar pageSelectChar;
    public PageCreateChar pageCreateChar;
    public UIButton btnCreateChar;
    public UIButton btnRandomName;

    void Awake()
    {
        Pool.GetComponent<UIEventListener>(btnCreateChar).onClick = OnClickbtnCreateChar;
        Pool.GetComponent<UIEventListener>(btnRandomName).onClick = OnClickbtnRandomName;
    }

    void OnClickbtnCreateChar(GameObject go)
    {
        pageCreateChar.CreatChar();
    }

    void OnClickbtnRandomName(GameObject go)
    {
        pageCreateChar.RandomName();
    }
}
