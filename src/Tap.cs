using UnityEngine;

/// <summary>
/// Passes EasyTouch's taps on the map to the listeners through EventManager, as Swipe does for the
/// swipes: a tapped avatar (PlayerVO, or a StoneNpc) under "TOUCH_PLAYER" with its object, a map
/// chest under "TOUCH_ITEM" with its object, anything else under "TOUCH_GROUND" (its listener reads
/// the touch position from the input).
/// </summary>
public class Tap : MonoBehaviour
{
    void OnEnable()
    {
        EasyTouch.On_SimpleTap += On_SimpleTap;
    }

    void OnDisable()
    {
        EasyTouch.On_SimpleTap -= On_SimpleTap;
    }

    void OnDestroy()
    {
        EasyTouch.On_SimpleTap -= On_SimpleTap;
    }

    void On_SimpleTap(Gesture gesture)
    {
        GameObject picked = gesture.pickObject;
        if (picked != null && (picked.GetComponent<PlayerVO>() != null || picked.GetComponent<StoneNpc>() != null))
        {
            PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, "TOUCH_PLAYER", picked);
        }
        else if (picked != null && picked.GetComponent<MapChestItem>() != null)
        {
            PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, "TOUCH_ITEM", picked);
        }
        else
        {
            PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, "TOUCH_GROUND");
        }
    }
}
