/*
 * Shows the hero's level whenever it is enabled and closes itself through UIManager 1.2 seconds
 * later.
 */
using UnityEngine;

public class LevelUpPopView : Panel
{
    public UILabel TxtLv;
    public LevelUpPopView()
    { }

    void Start()
    {
    }

    void OnEnable()
    {
        TxtLv.text = PlayerManager.heroVO.level.ToString();
        Invoke("OnClosePanel", 1.2f);
    }

    void OnClosePanel()
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel(this);
    }
}
