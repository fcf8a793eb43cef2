/*
 * Handles the world map buttons: a click maps the button GameObject's name to a fixed scene id and
 * starts path guidance there. Clicks are refused with a tip while the current map is single,
 * ignored for unlisted names, and on the current map only cancel movement and guidance. Guidance
 * waits two frames, closes this panel through its Panel component, then calls GuideTo.
 */
using PrireLin.Managers;
using UnityEngine;
using System.Collections.Generic;

using System.Collections;

public class WorldMapPanel : MonoBehaviour
{

    public List<UIButton> BtnMapList;
    private void Awake()
    {
        foreach (var item in BtnMapList)
        {
            // Every button shares one handler, which tells them apart by GameObject name.
            Pool.GetComponent<UIEventListener>(item).onClick = OnClickedMapBtn;
        }
    }
    void OnClickedMapBtn(GameObject go)
    {

        // isSingle == 1 blocks every destination and shows the "no_path" tip.
        if (MapSceneManager.instance.getCurMapInfo().isSingle == 1)
        {
            TipsManager.ShowOTTip("no_path");
            return;
        }

        int newMapID = 0;
        switch (go.name)
        {
            case "xsc":
                newMapID = ConvertScene; break;
            case "wc":
                newMapID = ConvertScene1; break;
            case "jsd":
                newMapID = ConvertScene2; break;
            case "wmsl":
                newMapID = ConvertScene8; break;
            case "jzzl":
                newMapID = ConvertScene3; break;
            case "swly":
                newMapID = ConvertScene4; break;
            case "cljl":
                newMapID = ConvertScene5; break;
            case "sc":
                newMapID = ConvertScene6; break;
        }

        // Names not listed in the switch leave newMapID at 0 and end here.
        if (newMapID == 0)
        { return; }

        // Picking the current map stops movement and guidance instead of guiding.
        if (newMapID == MapSceneManager.curMapID)
        {
            PlayerManager.instance.CancelMove();
            PathGuideManager.instance.CancelPathGuide();
        }
        else
        {
            // USER_INPUT is dispatched before the coroutine is started.
            EventManager.instance.DispatchEvent(EventManager.instance, "USER_INPUT");
            StartCoroutine(GuideToScene(newMapID));
        }
    }


    IEnumerator GuideToScene(int curMapId)
    {
        // Each yield return 0 waits one frame, so closing and guiding happen two frames after the
        // click.
        yield return 0;
        yield return 0;
        UIManager.instance.CloseUIPanel(gameObject.GetComponent<Panel>());
        PathGuideManager.instance.GuideTo(curMapId);
    }

    /// <summary>
    /// Scene ids the button names map to; ConvertScene8 belongs to "wmsl".
    /// </summary>
    const int ConvertScene = 1010001;
    const int ConvertScene1 = 1010002;
    const int ConvertScene2 = 1010003;
    const int ConvertScene3 = 1010006;
    const int ConvertScene4 = 1010007;
    const int ConvertScene5 = 1010008;
    const int ConvertScene6 = 1050001;

    const int ConvertScene8 = 1010005;
}
