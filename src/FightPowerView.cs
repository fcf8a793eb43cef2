/*
 * Shows a pop-up with the player's power change. The static show call stores each new value in
 * lastPower. From the second call on, it opens the panel fresh and fills it with the previous
 * value and the difference. The first call, while lastPower is zero, only stores the value and
 * shows nothing. OnEnable subscribes to the TOUCH_UI event and replays every child tween, so any
 * later UI touch calls hide, which unsubscribes and closes the panel.
 */
using UnityEngine;
using NetProtocol;
using PrireLin.Managers;

class FightPowerView : Panel {

    public UILabel fightPowerValueLab;
    public UILabel fightPowerValueAddLab;
    public UISprite addImg;
    public UILabel rateLab;

    public UISprite bg;
    public UISprite Title;
    public UITable PowerContainer;
    public GameObject descLabContainer;
    public UISprite closeBtn;


    /// <summary>
    /// Static so it survives the panel being closed and reopened; it holds the value from the
    /// previous show call and is what setInfo compares against.
    /// </summary>
    public static int lastPower;

    public static void show(int powerValue,int rate)
    {
        if (lastPower == 0)
        {
            lastPower = powerValue;
            return;
        }
        // Closes and reopens the panel if it is already open. The panel is then looked up and
        // filled afterwards.
        if (ManagerTemplate<UIManager>.instance.isPanelShow(ResConfig.FIGHT_POWER_VIEW))
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel(ResConfig.FIGHT_POWER_VIEW);
            ManagerTemplate<UIManager>.instance.ShowUIPanel(ResConfig.FIGHT_POWER_VIEW, false, string.Empty, 0, null, 60);
        }
        else
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel(ResConfig.FIGHT_POWER_VIEW, false, string.Empty, 0, null, 60);
        }

        // This must run after ShowUIPanel so the panel exists. lastPower is updated only after
        // setInfo because setInfo still needs the old value.
        FightPowerView powerView = ManagerTemplate<UIManager>.instance.getPanel(ResConfig.FIGHT_POWER_VIEW) as FightPowerView;
        powerView.setInfo(powerValue, rate);
        lastPower = powerValue;
    }

    public void OnTouchUI(params object[] args)
    {
        this.hide();
    }

    public void hide()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "TOUCH_UI", OnTouchUI);
        if (ManagerTemplate<UIManager>.instance.isPanelShow(ResConfig.FIGHT_POWER_VIEW))
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel(ResConfig.FIGHT_POWER_VIEW);
        }
    }

    private void setInfo(int powerValue, int rate)
    {
        // Example: lastPower 1000 and powerValue 1150 give 150; a drop in power gives a negative
        // number.
        int addPowerValue = powerValue - lastPower;
        this.fightPowerValueLab.text = lastPower.ToString();
        this.fightPowerValueAddLab.text = addPowerValue.ToString();

        this.PowerContainer.Reposition();
        // Reposition lays the table out first, then the container is shifted left by half the
        // combined width of the two labels, the icon and 10 units of spacing. Widths 60, 40 and 20
        // give -(130) >> 1 = -65. An odd sum such as 131 gives -66, since the arithmetic shift
        // rounds toward negative infinity.
        this.PowerContainer.transform.localPosition = new Vector2(-(this.fightPowerValueLab.width + this.fightPowerValueAddLab.width + this.addImg.width + 10) >> 1, this.PowerContainer.transform.localPosition.y);


        this.rateLab.text = rate + "%";
    }

    void OnEnable()
    {
        EventManager.instance.AddEventListener(EventManager.instance, "TOUCH_UI", OnTouchUI);

        UITweener[] list = this.GetComponentsInChildren<UITweener>();
        foreach (UITweener t in list)
        {
            t.gameObject.SetActive(true);
            t.ResetToBeginning();
            t.Play();
        }
    }

}
