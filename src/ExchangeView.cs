/*
 * Holds the scene references of an exchange panel: a points label and slider, a paged scroll list,
 * back, close and recharge buttons, a dialog with yes and no buttons, the yuanbao label and table,
 * and a tips anchor.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using NetProtocol;
using Config;
using PrireLin.Managers;

public class ExchangeView : Panel
{
    public UILabel currentPoints;

    public UISlider currentPointsSlider;

    public UIScrollView dragPanel;
    public PageScrollView pageScrollView;

    public UIButton back;
    public UIButton close;
    public UIButton recharge;

    public GameObject dialog;
    public UIButton BtnYes;
    public UIButton BtnNo;

    public UILabel yuanbao;

    public UITable yuanbaoTable;

    public GameObject tipsPlace;


    private UIProgressBar scroll;
    /// <summary>
    /// Static, so this value is shared by every ExchangeView instance.
    /// </summary>
    private static bool isFirst = true;

}
