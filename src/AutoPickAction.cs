/*
 * Holds three tick-driven actions for the map scene. AutoPickDropAction runs on each DelayUpdate
 * and either walks the hero to a dropped item and picks it up or hands control back to a new
 * ReAttackAction. PICK_ITEM events reset it for the next item, and USER_INPUT events cancel it.
 * ChangeSceneAction removes itself on its first update. ChestFlySoulAction removes itself and then
 * sets up one flying sprite that tweens from a world position toward the chest info view.
 */
using PureMVC.Patterns;
using UnityEngine;
using ZALMERIOModule.Map.Process;
using PrireLin.Interfaces;
using PrireLin.Managers;
using PrireLin;
using NetProtocol;

public class AutoPickDropAction : DelayTickOBJ {
	private long id = 0;
	//to pick some one monsterdrop
	public AutoPickDropAction(ResourceGood item = null):base(0){
		pickableItem = item;
		id = ManagerTemplate<TimeManager>.instance.CurServerTime();
		EventManager.instance.AddEventListener(EventManager.instance ,"PICK_ITEM",OnPickItem);
		EventManager.instance.AddEventListener(EventManager.instance ,"USER_INPUT",OnUserInput);
	}
	private ResourceGood pickableItem = null;
	private void OnUserInput(object[] args)
	{
		Destroy();
	}
	private void OnPickItem(object[] args)
	{
		// A finished pick clears the target and the walk timer, so the next DelayUpdate searches
		// again. The picked item is kept in LastPickItem and passed to GetPickableDrop.
		moveTime = 0f;
		HasMoveToPosition = false;
		LastPickItem = curPickItem;
		curPickItem = null;
	}
	private ResourceGood curPickItem = null;
	private ResourceGood LastPickItem = null;
	private bool HasMoveToPosition = false;
	
	private float moveTime = 0;
	
	static long lastDungeonPickTime = 0;
	public override void DelayUpdate(){
		if (!FightManager.ENABLE_AUTO_ATK || ManagerTemplate<PlayerManager>.instance.isDead()){
			Destroy();
			return;
		}
		//正在攻击 不移动自己
		if (ManagerTemplate<PlayerManager>.instance.isAttacking()){
			return;
		}
		//如果在不可行走状态 返回
		if (ManagerTemplate<PlayerManager>.instance.isPlayerDisabled())
		{
			return;
		}
		if (HasMoveToPosition){
			// Time.deltaTime adds up the seconds spent walking; after 10 seconds with no PICK_ITEM
			// event the action gives up and returns to attacking.
			moveTime += Time.deltaTime;
			//10s后没拣到
			if (moveTime > 10){
				Destroy();
				PrireLin.ZALMERIOBaseEngine.AddTickObject(new ReAttackAction());
				return;
			}
		}else{
			//	pick item
			if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().isSingle == 1){
				Destroy();
				PrireLin.ZALMERIOBaseEngine.AddTickObject(new ReAttackAction());
				return;
			}
			
			//如果不存在目标物品 搜索
			if (curPickItem == null){
				if(pickableItem == null)
					curPickItem = ManagerTemplate<MapItemManager>.instance.GetPickableDrop(LastPickItem);
				else 
					curPickItem = pickableItem;
				
				//真的有可捡的东西
				if (curPickItem!=null){
					// The flag is set before picking, so even for an item under the hero no new
					// search runs until PICK_ITEM clears it, and the timeout keeps counting
					// meanwhile.
					HasMoveToPosition = true;
					//如果物品在站立坐标 直接开捡
					if (PlayerManager.heroVO.curGridPos.x == curPickItem.x && PlayerManager.heroVO.curGridPos.y == curPickItem.y ){
						ManagerTemplate<MapItemManager>.instance.PickObject(PlayerManager.heroVO.curGridPos);
						return ;
					}
					//否则jump过去
					ManagerTemplate<PlayerManager>.instance.MoveToPosition(curPickItem.x,curPickItem.y);
				}else{
					Destroy();
					if(ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().isSingle == 1 && ManagerTemplate<DungeonManager>.instance.IsDungeonOver){
						FightManager.CleanAutoATKState();
					}
					else{
						//没有任何可捡的东西 重新进入攻击
						PrireLin.ZALMERIOBaseEngine.AddTickObject(new ReAttackAction());
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Detaches from both the engine tick loop and the event manager; the removal uses the same
	/// instance and handlers that the constructor registered.
	/// </summary>
	private void Destroy(){
		ZALMERIOBaseEngine.RemoveTickObject(this);
		EventManager em = EventManager.instance;
		em.RemoveEventListener(em,"PICK_ITEM",OnPickItem);
		em.RemoveEventListener(em,"USER_INPUT",OnUserInput);
	}
}
public class ChangeSceneAction : ITickObject{
	private object _data;
	public ChangeSceneAction(object data){
		_data = data;
	}
	public void Update(){
		//首先移除
		PrireLin.ZALMERIOBaseEngine.RemoveTickObject(this);
	}
}

public class ChestFlySoulAction : DelayTickOBJ
{
	public ChestFlySoulAction(Vector3 soulPos):base(0){
		soulPosition = soulPos;
	}
	
	private GameObject  FlyItem;
	private Vector3 soulPosition;

	public override void DelayUpdate ()
	{
		ZALMERIOBaseEngine.RemoveTickObject(this);
		
		FlyItem = Pool.Get(ResConfig.FLY_ITEM,ManagerTemplate<UIManager>.instance.MainMenuUI.mapChestInfoView.transform.parent.transform );
		FlyItem.GetComponent<UISprite>().spriteName = "299999 (2)";
		FlyItem.transform.localScale = new Vector3(1,1,0);
		
		// The world position is turned into screen space by the main camera and z is zeroed; the
		// 2D UI camera then maps it back into UI world space.
		Vector3 positionScreen = Camera.main.WorldToScreenPoint( soulPosition );
		positionScreen.z = 0;
		FlyItem.transform.position = Scene.Instance.uiCamera2D.ScreenToWorldPoint(positionScreen);
		
		FlyItem.GetComponent<TweenPosition>().from = FlyItem.transform.localPosition;	
		FlyItem.GetComponent<TweenPosition>().to = ManagerTemplate<UIManager>.instance.MainMenuUI.mapChestInfoView.transform.localPosition;
	}
}
