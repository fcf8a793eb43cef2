/*
 * Builds the pieces of a map avatar for PlayerView and its header. The header and body factories
 * add a type-specific component to an object the caller already owns. The other factories take an
 * object from Pool by key, pass it with the parent to NGUITools.AddChild, rename it to that key,
 * and set its scale and, for several of them, its local position. Callers keep the returned
 * components and later reset or recycle them.
 */
using PureMVC.Patterns;
using SimpleFramework.Main;
using UnityEngine;

public class PlayerViewFactory {
	/// <summary>
	/// Maps the avatar type to its header component; a type outside the four listed returns null.
	/// </summary>
	public static IAvatarHeader CreateHeader(PlayerData.PlayerType type,GameObject header){
		GameObject obj = null;
		IAvatarHeader headerInfo = null;
		obj = header;
		if(type == PlayerData.PlayerType.Player){
			headerInfo = obj.AddComponent<PlayerHeader>();
		}else if(type == PlayerData.PlayerType.Monster){
			headerInfo = obj.AddComponent<MonsterHeader>();
		}else if(type == PlayerData.PlayerType.NPC){
			headerInfo = obj.AddComponent<NPCHeader>();
		}else if(type == PlayerData.PlayerType.Pet){
			headerInfo = obj.AddComponent<PetHeader>();
		}
		return headerInfo;
	}
	
	/// <summary>
	/// Uses the same type mapping for the body part. Other types return null, and each call adds a
	/// new component to body.
	/// </summary>
	public static IAvatarPart CreateBodyPart(GameObject body,PlayerData.PlayerType playerType){
		IAvatarPart part = null;
		if(playerType == PlayerData.PlayerType.Player){
			part = body.AddComponent<PlayerBodyPart>();
		}else if(playerType == PlayerData.PlayerType.Monster){
			part = body.AddComponent<MonsterBodyPart>();
		}else if(playerType == PlayerData.PlayerType.NPC){
			part = body.AddComponent<NPCBodyPart>();
		}else if(playerType == PlayerData.PlayerType.Pet){
			part = body.AddComponent<PetBodyPart>();
		}
		return part;
	}
	
	/// <summary>
	/// Weapon, wing and mount each come from the PLAYER_OTHER_PART pool under their own key and get
	/// the matching part component; the mount gets RidePart. Any other property logs an error and
	/// returns a null part, though an object is still taken from the pool and scaled.
	/// </summary>
	public static IAvatarPart CreateSubPart(PlayerData.OutlookProperty type,Transform parent){
		IAvatarPart part = null;
		GameObject obj;
		if(type == PlayerData.OutlookProperty.OUTLOOK_PROPERTY_WEAPON){ //weapon
			obj = Pool.Get("WEAPON" , ResConfig.PLAYER_OTHER_PART);
			NGUITools.AddChild(parent.gameObject ,obj ,false);
			obj.name = "WEAPON";
			part = obj.AddComponent<WeaponPart>();
		}else if(type == PlayerData.OutlookProperty.OUTLOOK_PROPERTY_WING){//wing
			obj = Pool.Get("WING" , ResConfig.PLAYER_OTHER_PART);
			NGUITools.AddChild(parent.gameObject ,obj ,false);
			obj.name = "WING";
			part = obj.AddComponent<WingPart>();
		}else if(type == PlayerData.OutlookProperty.OUTLOOK_PROPERTY_MOUNT){//pet
			obj = Pool.Get("PET" , ResConfig.PLAYER_OTHER_PART);
			NGUITools.AddChild(parent.gameObject ,obj ,false);
			obj.name = "PET";
			part = obj.AddComponent<RidePart>();
		}else{
			DaltaVo.LogError("error part type!!!!!!!");
			obj = Pool.Get(ResConfig.PLAYER_OTHER_PART);
		}
		// The 65 scale is applied in every branch, including the error one.
		obj.transform.localScale = new Vector3(65,65,1);
		return part;
	}
	
	/// <summary>
	/// The name and guild labels share height 68 at half scale, with the name 2 units to the right
	/// of the guild label; the name is also forced to white.
	/// </summary>
	public static UILabel CreatePlayerName(Transform parent){
		GameObject obj = Pool.Get("PlayerName", ResConfig.PLAYER_NAME);
		NGUITools.AddChild(parent.gameObject,obj,false);
		obj.name = "PlayerName";
		obj.GetComponent<UILabel>().color = Color.white;
		obj.transform.localScale = new Vector3(0.5f,0.5f,1);
		obj.transform.localPosition = new Vector3(2,68,1);
		return obj.GetComponent<UILabel>();
	}
	
	public static UILabel CreateGuildName(Transform parent){
		GameObject obj = Pool.Get("GuildName", ResConfig.GUILD_NAME);
		NGUITools.AddChild(parent.gameObject,obj,false);
		obj.name = "GuildName";
		obj.transform.localScale = new Vector3(0.5f,0.5f,1);
		obj.transform.localPosition = new Vector3(0,68,1);
		return obj.GetComponent<UILabel>();
	}
	
	public static UISlider CreatePlayerHPBar(Transform parent){
		GameObject obj = Pool.Get("hpBar", ResConfig.HP_BAR);
		NGUITools.AddChild(parent.gameObject,obj,false);
		obj.name = "hpBar";
		obj.transform.localScale = new Vector3(0.8f,0.8f,1);
		obj.transform.localPosition = new Vector3(-20,56,1);
		return obj.GetComponent<UISlider>();
	}
	
	/// <summary>
	/// An existing label passed as instant is reused instead of taking a new pooled one; either
	/// way, its text and scale are set again.
	/// </summary>
	public static UILabel CreatePlayerTitle(Transform parent,UILabel instant,string titleName){
		GameObject obj =instant==null?Pool.Get("title", ResConfig.PLAYER_TITLE):instant.gameObject;
		NGUITools.AddChild(parent.gameObject,obj,false);
		obj.name = "title";
		obj.GetComponent<UILabel>().text = titleName;
		obj.transform.localScale = new Vector3(0.55f,0.55f,1);
		return obj.GetComponent<UILabel>();
	}
	
	/// <summary>
	/// MakePixelPerfect sizes the sprite to its new image before the 0.55 scale is applied, so
	/// titles with different images keep their own proportions.
	/// </summary>
	public static UISprite CreatePlayerTitle_Sprite(Transform parent,UISprite instant,string titleName){
		GameObject obj =instant==null?Pool.Get("title_sprite", ResConfig.PLAYER_TITLE_Sprite):instant.gameObject;
		NGUITools.AddChild(parent.gameObject,obj,false);
		obj.name = "title_sprite";
		obj.GetComponent<UISprite>().spriteName = titleName;
		obj.GetComponent<UISprite>().MakePixelPerfect();
		obj.transform.localScale = new Vector3(0.55f,0.55f,1);
		return obj.GetComponent<UISprite>();
	}
	
	public static MonsterHonorView CreateHonorMonsterInfo(Transform parent)
	{
		GameObject obj = Pool.Get("honorView", ResConfig.MONSTER_HONOR_VIEW);
		NGUITools.AddChild(parent.gameObject,obj,false);
		obj.name = "honorView";
		return obj.GetComponent<MonsterHonorView>();
	}
	
	
	
	
	/// <summary>
	/// Scale 50 matches the value ShowTargetEffect reapplies on each show.
	/// </summary>
	public static GameObject CreateTargetEffect(Transform transform){
		GameObject obj = Pool.Get("targetEffect", ResConfig.TARGET_EFFECT);
		NGUITools.AddChild(transform.gameObject,obj,false);
		obj.name = "targetEffect";
		obj.transform.localScale = new Vector3(50,50,1);
		return obj;
	}
	
	public static GameObject CreateUEffectLayer(Transform transform){
		GameObject obj = Pool.Get("UEffectLayer", ResConfig.UEFFECT_LAYER);
		NGUITools.AddChild(transform.gameObject,obj,false);
		obj.name = "UEffectLayer";
		obj.transform.localScale = new Vector3(75,75,1);
		return obj;
	}
	
	public static UISprite CreateFightMark(Transform transform){
		GameObject obj = Pool.Get("FightMark", ResConfig.FIGHT_MARK);
		NGUITools.AddChild(transform.gameObject,obj,false);
		obj.name = "FightMark";
		return obj.GetComponent<UISprite>();
	}
	
	/// <summary>
	/// Scaled to 50 like the target effect; only the tk2dSpriteAnimator is returned.
	/// </summary>
	public static tk2dSpriteAnimator CreateBossEffect(Transform transform){
		GameObject go = Pool.Get("BossEffect",ResConfig.BOSS_EFFECT);
		NGUITools.AddChild(transform.gameObject,go,false);
		go.name = "BossEffect";
		go.transform.localScale = new Vector3(50,50,1);
		return go.GetComponent<tk2dSpriteAnimator>();
	}
}
