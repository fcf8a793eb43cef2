/*
 * Loads the town scene for the player's current map, then confirms map entry with the server.
 * OnInit fires LoadScene, which opens TownModule with a locally built MapEnterResp. EnterScene
 * sends MapEnterReq, and _OnEnterRoomComplete applies the reply and finishes the loading bar.
 * isFirstInited makes the first-entry notifications happen once per initialisation with
 * parameters.
 */
using PureMVC.Patterns;
using NetProtocol;
using UnityEngine;
using PrireLin.Managers;


public class SceneState:State
{
    public const string EnterScene = "EnterScene";
    public const string LoadScene = "LoadScene";

    bool isFirstInited = false;

    public SceneState()
    {
        
    }

    protected override void OnInit(params object[] eventParams)
    {
        bool isFirstLoad = false;
        // Parameters come from GameState's ChangeState<SceneState>(true); the first is the
        // first-load flag, and passing any parameters also resets isFirstInited and loads the
        // additional modules. With none, isFirstLoad stays false.
        if (eventParams.Length != 0)
	    {
             isFirstInited = false;

            //--首次进入场景才进行此次加载
            ModuleManager.instance.InitAdditionalModule();//加载后续模块
            isFirstLoad = (bool)eventParams[0];
	    }

        // On first load, LoadScene waits for the loading bar to complete; otherwise it fires at
        // once, always with direction 0.
        if (isFirstLoad)
        {
			#region call c sharp code 
			{
				var loadingData = new LoadingData();
				loadingData.loadingValue = 0.65f;
				loadingData.desc = "加载功能模块成功";
				loadingData.onComplete = delegate {
					TriggerEvent(LoadScene, PlayerManager.me.scene_id, (short)0, isFirstLoad); 
				};
				Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", loadingData);
			}
			#endregion
        }
        else
        {
            TriggerEvent(LoadScene, PlayerManager.me.scene_id, (short)0, isFirstLoad);
        }
	}

	protected override void OnDispose()
    {
        ProtocolManager.instance.RemoveProtocolListener((int)ProtocolHead.MapEnterResp, _OnEnterRoomComplete);
    }

    protected override IEventResult OnEvent(string eventName, params object[] eventParams)
    {
        switch (eventName)
        {
            case LoadScene:
                {
                    // Parameters are a long scene id, a short direction and the first-load bool,
                    // in that order; the casts fail on any other types.
                    long sceneID = (long)eventParams[0];
                    MapSceneManager.curMapID = sceneID;

                    MapEnterResp mer = new MapEnterResp();
                    mer.scene_id = MapSceneManager.curMapID;
                    mer.pos_x = PlayerManager.me.x;
                    mer.pos_y = PlayerManager.me.y;
                    mer.direction = (short)eventParams[1];

                    TownModuleParam tp = new TownModuleParam();//进入场景参数
                    tp.isFirst = (bool)eventParams[2];
                    tp.mapEnterResp = mer;

                    // On first load, scene progress maps onto 0.65 to 0.70 of the bar, e.g. an
                    // e.progress of 0.5 gives 0.675.
                    ModuleManager.instance.GotoModule<TownModule>(tp, null, delegate(AsyncOperation e)
                    {
                        if (tp.isFirst)
                        {
							#region call c sharp code 
							{
								var loadingData = new LoadingData();
								loadingData.loadingValue = 0.65f + 0.05f*e.progress;
								loadingData.desc = "加载场景模块";
								Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", loadingData);
							}
							#endregion
                        }
                    });
                    return null;
                }
            case EnterScene://在到达当前场景再去进入场景
                {
                    // The listener is added before sending and removed only in OnDispose, so it
                    // handles every entry reply while this state is active.
                    ProtocolManager.instance.AddProtocolListener((int)ProtocolHead.MapEnterResp, _OnEnterRoomComplete);
                    MapEnterReq req = new MapEnterReq();
                    req.device = ManagerTemplate<SDKManager>.instance.GetDeviceID();
                    ProtocolManager.instance.SendMessage((int)ProtocolHead.MapEnterReq, req);

                    return null;
                }
            default:
                break;
        }
        DaltaVo.LogError("no event:" + eventName + ",self:" + GetType().Name);
        return null;
    }

    private void _OnEnterRoomComplete(params object[] args)
    {
        TownModule.UpdateMapInfo(args[1] as MapEnterResp);
        EventManager.instance.DispatchEvent(EventManager.instance, "SCENE_ENTERED");

        // FIRST_ENTER_MAP and the SCENE_ENTERED mark are sent on the first reply after OnInit
        // reset the flag; the SCENE_ENTERED event itself goes out on every reply.
        if (isFirstInited == false)
        {
            isFirstInited = true;
            HttpUtil.MarkLoginProgress("SCENE_ENTERED");
            EventManager.instance.DispatchEvent(EventManager.instance, "FIRST_ENTER_MAP");
        }

		#region call c sharp code 
		{
			var loadingData = new LoadingData();
			loadingData.loadingValue = 1F;
			loadingData.onComplete = delegate {
				MusicManager.instance.PlaySceneMusic();
				Facade.Instance.SendNotification("LOADING_END_LOAD");

				// The flag is set above before this callback runs, so EnterMap is marked on each
				// entry unless OnInit reset the flag before the bar completed.
				if (isFirstInited)
				{
					HttpUtil.MarkLoginProgress("EnterMap", ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().resId.ToString());
				}
			};
			Facade.Instance.SendNotification("LOADING_UPDATE_LOAD_STATIC", loadingData);
		}
		#endregion
    }
}
