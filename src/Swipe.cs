/*
 * Relays EasyTouch swipe start and end gestures to the global EventManager as SWIPE_START and
 * SWIPE_END events carrying the gesture. Swipe movement is subscribed but ignored.
 */
using UnityEngine;

public class Swipe : MonoBehaviour
{
    void OnEnable()
    {
        EasyTouch.On_SwipeStart += On_SwipeStart;
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;
    }

    void OnDisable()
    {
        UnsubscribeEvent();
    }

    void OnDestroy()
    {
        UnsubscribeEvent();
    }
    /// <summary>
    /// Removing a handler that is not attached has no effect on a C# event, so running this from
    /// both OnDisable and OnDestroy changes nothing the second time.
    /// </summary>
    void UnsubscribeEvent()
    {
        EasyTouch.On_SwipeStart -= On_SwipeStart;
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;
    }
    void Start()
    {

    }

    void On_SwipeStart(Gesture gesture)
    {

        PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, "SWIPE_START", gesture);

    }

    void On_Swipe(Gesture gesture)
    {

    }

    void On_SwipeEnd(Gesture gesture)
    {

        PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, "SWIPE_END", gesture);

    }

}
