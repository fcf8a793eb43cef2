using UnityEngine;
using PrireLin.Managers;

/// <summary>
/// 相机追随类：跟随主角位置、指定区域边界
/// </summary>
public class CameraFollow : MonoBehaviour {
    Transform player;

    public float   xMargin = 2f;		// Distance in the x axis the player can move before the camera follows.
    public float   yMargin = 2f;		// Distance in the y axis the player can move before the camera follows.
    public float   xSmooth =1f;		// How smoothly the camera catches up with it's target movement in the x axis.
    public float   ySmooth =1f;		// How smoothly the camera catches up with it's target movement in the y axis.
    public Vector2 maxXAndY = Vector2.zero;		// The maximum x and y coordinates the camera can have.
    public Vector2 minXAndY = Vector2.zero;		// The minimum x and y coordinates the camera can have.   

    bool lastTickIsChangingScene = false;
    /// <summary>
    /// Starts far outside any real position so the first tracked position always differs and the
    /// camera moves on the first tracking tick.
    /// </summary>
    Vector3 LastTrackPos = Vector3.one * float.MinValue;

    /// <summary>
    /// 判断x方向是否越界
    /// </summary>
    /// <returns></returns>
    bool CheckXMargin()
    {
        return Mathf.Abs(transform.position.x - player.position.x) > xMargin;
    }

    /// <summary>
    /// 当设置 target 时，自动重置  位置 为 target，并锁定边界
    /// </summary>
    /// <param name="heroTransform"></param>
    public void ResetPosition(Transform heroTransform)
    {
        player = heroTransform;
        float x = player.position.x;
        float y = player.position.y;
        // With the default zero bounds every position clamps to 0, so both vectors must be set per
        // map.
        x = Mathf.Clamp(x, minXAndY.x, maxXAndY.x);
        y = Mathf.Clamp(y, minXAndY.y, maxXAndY.y);
        transform.position = new Vector3(x, y, transform.position.z);
    }


    public void ResetPosition(Vector2 pos)
    {
        GameObject  grid=  GameObject.Find("PathGrid");

        // The grid is moved down by the map height before its world y is read below, so these two
        // steps must stay in this order. GameObject.Find returns null when no PathGrid exists.
        grid.transform.localPosition = new Vector3(0, -MapSceneManager.MapData.height, 0);

        // Example: pos (10, 4) gives x = 10 * 0.09375 + 0.046875 = 0.984375 before clamping.
        float x = pos.x * 0.09375f + 0.046875f;
        float y = grid.transform.position.y + pos.y * 0.09375f + 0.046875f;
        x = Mathf.Clamp(x, minXAndY.x, maxXAndY.x);
        y = Mathf.Clamp(y, minXAndY.y, maxXAndY.y);
        transform.position = new Vector3(x, y, transform.position.z);
    }


    /// <summary>
    /// 判断y方向是否越界
    /// </summary>
    /// <returns></returns>
    bool CheckYMargin()
    {
        return Mathf.Abs(transform.position.y - player.position.y) > yMargin;
    }

    /// <summary>
    /// 每帧更新一次位置
    /// </summary>
    void Update()
    {
        TrackPlayer();
    }

    /// <summary>
    /// 跟随
    /// </summary>
    void TrackPlayer()
    {
        // Tracking pauses during a scene change; the flag makes the first tracked move afterwards
        // announce the new camera position.
        if (MapSceneManager.IsChangingScene)
        {
            lastTickIsChangingScene = true;
            return;
        }

        // Unity's bool test also treats a destroyed transform as missing. The hero is picked up
        // here, but the camera does not move until the next tick.
        if (!player )
        {
            if (ManagerTemplate<PlayerManager>.instance.playerView)
            {
                player = ManagerTemplate<PlayerManager>.instance.playerView.transform;
            }
            return;
        }
        
        // Unity's Vector3 equality tolerates tiny differences, so near-still heroes do not move
        // the camera.
        if (LastTrackPos == player.position)
        {
            return;
        }
        LastTrackPos = player.position;

        float x = player.position.x;
        float y = player.position.y;


        x = Mathf.Clamp(x, minXAndY.x, maxXAndY.x);
        y = Mathf.Clamp(y, minXAndY.y, maxXAndY.y);
        transform.position = new Vector3(x, y, transform.position.z);

        // Fires once per scene change, and only after the hero's position changes, because the
        // early return above skips this.
        if (lastTickIsChangingScene)
        {
            lastTickIsChangingScene = false;
            EventManager.instance.DispatchEvent(EventManager.instance, "CANERA_REPOSITIONED");
        }

    }

}
