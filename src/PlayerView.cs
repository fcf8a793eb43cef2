/*
 * Renders one map avatar (player, monster, NPC or pet) from its PlayerVO. It is built from a body
 * part, optional weapon, wing and mount parts, a header with name, title and blood bar, a shadow,
 * and target and effect layers that are made only when first needed. Init builds these through
 * PlayerViewFactory and syncs them with the data, and UpdatePlayerOutLook swaps parts as outlook
 * properties change. Depth, color and alpha are pushed to all existing parts together. Reset
 * returns parts to their pools and sets IsReseted, which makes most later calls return early until
 * Init runs again.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;

public class PlayerView : MonoBehaviour, IMapDepth {
	public GameObject body;
	public GameObject shadow;
	public GameObject header;
	public UILabel honorLabel;
	private PlayerViewInfo viewInfo = new PlayerViewInfo();
	public PlayerVO playerVO;
	public PlayerAnimationContoller AniControl;
	private IAvatarPart AvatarBodyPart;
	private IAvatarPart AvatarWeaponPart = null;
	private IAvatarPart AvatarPetPart = null;
	private IAvatarPart AvatarWingPart = null;
	private Vector3 BodyOriginalLocalScale;
	private Vector3 OriginalBodyPos;
	private IAvatarHeader avatarHeader = null;	
	private GameObject targetEffect = null;
	private GameObject uEffectLayer = null;
	private tk2dSprite bodySprite;
	private GameObject _parentObj;
	private bool IsDead;
	private Transform _transform = null;
	private bool IsShowedFightMark = false;
	private bool IsReseted = false;
	private bool IsInited = false;
	private int cardCfgID = 0;
	//监测是否要变色处理
	public Color curColor = Color.white;
	
	/// <summary>
	/// The starting body position is saved once here because PlayerDead shifts the body's z and
	/// InitBodyView puts it back.
	/// </summary>
	private void Awake(){
	  BodyOriginalLocalScale = body.transform.localScale;
	  OriginalBodyPos = body.transform.localPosition;
	}
	
	/// <summary>
	/// Clears the reset and dead flags before anything is built, so a view reused after Reset
	/// becomes available again. A VO that is already dead ends in PlayerDead after setup.
	/// </summary>
	public void Init(){
		IsReseted = false;
		IsDead = false;
		IsInited = true;
		
		InitPlayerHeader();
		InitBodyView();
		InitShadowView();
		InitBuffView();
		UpdateBlood();
		playerVO.RefreshOutlook();
		viewInfo.InitTipsInfo(playerVO);
		UpdateViewInfo();
		ChangeAction(PlayerAniConifg.actionStatus.IDEL,true);
		checkInCover();
		InitHonor();
		
		if (playerVO.isDead()){
			PlayerDead();
		}
		
		if(ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneId == 5010002)
		 {
			ManagerTemplate<UIManager>.instance.MainMenuUI.playerInfoMenuGroup.kingofPkPanel.SetAllPlayerPanel();
		 }
	}
		
	/// <summary>
	/// The header component is added once and kept across Reset (Reset only calls ResetHeader),
	/// then refilled from the VO on each call.
	/// </summary>
	private void InitPlayerHeader(){
		if(avatarHeader==null){
			avatarHeader = PlayerViewFactory.CreateHeader(playerVO.type,header);
		}
		avatarHeader.InitHeader(playerVO);
	}
	
	
	/// <summary>
	/// Below 1000 the raw honor is shown; from 1000 up it is divided by 1000 and given a K suffix,
	/// so an integer honor of 2500 shows as 2K.
	/// </summary>
	private void InitHonor()
	{
		string str = string.Empty;
		if (playerVO.pk_honor<1000)
		{
			str = playerVO.pk_honor.ToString();
		}
		else
		{
			str = (playerVO.pk_honor / 1000).ToString()+"K";
		}
		this.honorLabel.text = str;
	}
	
	/// <summary>
	/// Like the header, the body part is created once per view and only reinitialized after that;
	/// Reset does not null it.
	/// </summary>
	private void InitBodyView(){
		body.gameObject.SetActive(true);
		if(AvatarBodyPart == null){
			AvatarBodyPart = PlayerViewFactory.CreateBodyPart(body,playerVO.type);
		}
		AvatarBodyPart.InitPart(playerVO);
		body.transform.localPosition  = OriginalBodyPos;
	}
	
	/// <summary>
	/// A nonzero fashion_id replaces cfg_id as the look to show. A base outlook always updates the
	/// body, but a cloth outlook does so only when the id is nonzero. Weapon, wing and mount parts
	/// are created on the first nonzero id, and an id of zero with no existing part is ignored.
	/// </summary>
	internal void UpdatePlayerOutLook(NetProtocol.OutlookPopertyList item){
		long cfg_id = 0;
		if(item != null){
			cfg_id = item.cfg_id;
			if(item.fashion_id != 0)
				{
					cfg_id = item.fashion_id;
				}
		}

		if(item.property_id == (int)PlayerData.OutlookProperty.OUTLOOK_PROPERTY_BASE){
			AvatarBodyPart.UpdatePart(cfg_id);
		}else if (item.property_id == (int)PlayerData.OutlookProperty.OUTLOOK_PROPERTY_CLOTH && cfg_id!=0){
			AvatarBodyPart.UpdatePart(cfg_id);
		}else if (item.property_id == (int)PlayerData.OutlookProperty.OUTLOOK_PROPERTY_TITLE){
			avatarHeader.UpdateTitleHeader();
		}else if(item.property_id == (int)PlayerData.OutlookProperty.OUTLOOK_PROPERTY_WEAPON){
			if(AvatarWeaponPart == null&&cfg_id==0){
				return;
			}
			if(AvatarWeaponPart == null){
				AvatarWeaponPart = PlayerViewFactory.CreateSubPart((PlayerData.OutlookProperty)item.property_id,this.transform);
				AvatarWeaponPart.InitPart(playerVO);
			}
			AvatarWeaponPart.UpdatePart(cfg_id);
		}else if(item.property_id == (int)PlayerData.OutlookProperty.OUTLOOK_PROPERTY_WING){
			if (AvatarWingPart==null&&cfg_id==0)
			{
				return;
			}
			if(AvatarWingPart == null){
				AvatarWingPart = PlayerViewFactory.CreateSubPart((PlayerData.OutlookProperty)item.property_id,this.transform);
				AvatarWingPart.InitPart(playerVO);
			}
			AvatarWingPart.UpdatePart(cfg_id);
		}else if(item.property_id == (int)PlayerData.OutlookProperty.OUTLOOK_PROPERTY_MOUNT){
			if (AvatarPetPart==null&&cfg_id==0)
			{
				return;
			}
			if(AvatarPetPart == null){
				AvatarPetPart = PlayerViewFactory.CreateSubPart((PlayerData.OutlookProperty)item.property_id,this.transform);
				AvatarPetPart.InitPart(playerVO);
			}
			AvatarPetPart.UpdatePart(cfg_id);
			// Showing a mount removes the weapon part. Taking the mount off (cfg_id 0) applies the
			// stored weapon outlook again through this same method.
			if (AvatarWeaponPart!=null&&cfg_id!=0)
			{
				AvatarWeaponPart.ResetPart();
				AvatarWeaponPart = null;
			}
			else if(cfg_id==0 && playerVO.weaponOutlook!=null)
			{
				UpdatePlayerOutLook(playerVO.weaponOutlook);
			}
			
			avatarHeader.UpdateBlood();
			avatarHeader.UpdateTitleHeader();
		}else if(item.property_id == (int)PlayerData.OutlookProperty.OUTLOOK_PROPERTY_CARD){
			if (item.extra_data != null && item.extra_data.Length > 0)
			{
				cardCfgID = item.extra_data[0];
				avatarHeader.UpdatePlayerName();
			}
		}
	}
	
	
	private void InitShadowView(){
		shadow.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Starts one BuffEffectAtion tick object for each buff already on the VO, so effects also
	/// appear for buffs applied before this view existed.
	/// </summary>
	private void InitBuffView(){
		List<BuffData> buffs = playerVO.buffVO.getBuffList();
		foreach(BuffData data in buffs){
			PrireLin.ZALMERIOBaseEngine.AddTickObject(new BuffEffectAtion(playerVO,data.info));
		}
	}
	
	/// <summary>
	/// Showing refreshes the header only on the change from hidden, while hiding refreshes it every
	/// time.
	/// </summary>
	public void ShowFightMark(bool isShow){
		//显示战斗时头像上的标记
		if (isShow){
			if (!IsShowedFightMark){
				IsShowedFightMark = true;
				avatarHeader.UpdateTitleHeader();
			}
		}else{
			IsShowedFightMark = false;
			avatarHeader.UpdateTitleHeader();
		}
	}
	
	public void UpdateBlood(){
		if(avatarHeader!=null){
			avatarHeader.UpdateBlood();
		}
	}
	
	/// <summary>
	/// The effect object is made once. Each show passes it to NGUITools.AddChild again and resets
	/// its scale to 50, while hiding only deactivates it.
	/// </summary>
	public void ShowTargetEffect(bool isShow){
		if (targetEffect==null){
			targetEffect = PlayerViewFactory.CreateTargetEffect(this.transform);
		}
		if(isShow){
			NGUITools.AddChild(gameObject,targetEffect,false);
			targetEffect.transform.localScale = new Vector3(50,50,1);
		}
		targetEffect.SetActive(isShow);
	}
	
	public bool IsShowTargetEffect{
		get{
			return targetEffect != null && targetEffect.gameObject.activeInHierarchy;
		}
	}
	/// <summary>
	/// The layer is created on first access. setDepth reads the field, so it moves the layer only
	/// once it exists, and Reset recycles the layer's children but keeps the layer.
	/// </summary>
	[HideInInspector]
	public GameObject UEffectLayer{
		get{
			if( uEffectLayer == null ){
				uEffectLayer = PlayerViewFactory.CreateUEffectLayer(this.transform);
			}
			return uEffectLayer;
		}
	}
	
	/// <summary>
	/// With isInit the animation controller is reinitialized first. The shadow is switched back on
	/// because PlayerDead hides it.
	/// </summary>
	public void ChangeAction(PlayerAniConifg.actionStatus action,bool isInit=false){
		if(isInit)
			AniControl.Init();
		shadow.gameObject.SetActive(true);
		AniControl.changeActionStatus(action);	
	}
	
	/// <summary>
	/// An invisibility buff takes precedence and gives 0.6 alpha. Otherwise the path grid cell
	/// under the VO's grid position decides: 0.6 when it is covered, 1.0 when it is not. With no
	/// grid loaded, the alpha is left unchanged.
	/// </summary>
	public void checkInCover(){
		//根据阻塞信息选择
		if(playerVO.buffVO.HasInVisibleBuff()){
			setAlpha(0.6f);
			return;
		}
		if(null != MapSceneManager.PathGrid){
			int index = MapSceneManager.PathGrid.GetIndex((int)playerVO.curGridPos.x, (int)playerVO.curGridPos.y);
			if(MapSceneManager.PathGrid.IsNodeCovered(index)){
				setAlpha(0.6f);
			}else{
				setAlpha(1.0f);
			}
		}
	}
	
	/// <summary>
	/// Keeps the body sprite's RGB, changes only the alpha, and applies that color to every
	/// existing part. The header gets the same color unless its red is 0, in which case it gets
	/// white with the given alpha.
	/// </summary>
	public void setAlpha(float alpha){
		if (IsReseted)
			return;
		if (body==null){
			return;
		}
		if(bodySprite == null){
			bodySprite = body.GetComponent<tk2dSprite>();
		}
		Color bodyColor = bodySprite.color;
		bodyColor.a = alpha;
		
		if(AvatarBodyPart != null){
			AvatarBodyPart.SetColor(bodyColor);
		}
		if(AvatarWeaponPart != null){
			AvatarWeaponPart.SetColor(bodyColor);
		}
		if(AvatarPetPart != null){
			AvatarPetPart.SetColor(bodyColor);
		}
		if(AvatarWingPart != null){
			AvatarWingPart.SetColor(bodyColor);
		}
		if(avatarHeader != null){
			Color headerColor = bodyColor;
			if(headerColor.r == 0){
				headerColor = new Color(1,1,1,alpha);
			}
			avatarHeader.SetColor(headerColor);
		}
	}
	
	public int CardCfgID
	{
		get
		{
			return this.cardCfgID;
		}
	}
	
	/// <summary>
	/// The transform is cached only while the view is alive and has a body part; otherwise the
	/// field stays null and the check runs again on the next call.
	/// </summary>
	public Transform getTransform(){
		if(IsReseted) return null;
		try {
			if (_transform == null){
				if (!IsDead && AvatarBodyPart!=null){
					_transform = gameObject.transform;
				}else{
					_transform = null;
				}
			}
		} catch (System.Exception e) {
			_transform = null;
			DaltaVo.Log(e);
			return _transform;
		}
		
		
		return _transform;
	}
	
	public GameObject parentObj(){
		if (IsDead) {
			return null;
		}
		
		if(IsReseted) return null;
		if (_parentObj==null){
			_parentObj = gameObject;
		}
		
		return _parentObj;
	}
	
	/// <summary>
	/// Each AddPosz call takes the next depth from data, so the call order sets the stacking:
	/// mount, wing when not facing up, body, weapon, wing when facing up, then the effect layer.
	/// Reset views and views with no HP return data untouched.
	/// </summary>
	public DepthData setDepth(DepthData data){
		if (IsReseted) {
			return data;
		}
		if (playerVO.curHP <= 0) {
			return data;
		}
		
		
		if(AvatarPetPart != null) {
			AvatarPetPart.SetDepth(data.AddPosz());
		}

		if (AvatarWingPart != null && !IsUpDirection())
		{
			AvatarWingPart.SetDepth(data.AddPosz());
		}
		
		if(AvatarBodyPart != null) {
			AvatarBodyPart.SetDepth(data.AddPosz());
		}
		
		if(AvatarWeaponPart != null){
			AvatarWeaponPart.SetDepth(data.AddPosz());
		}
		
		if(AvatarWingPart != null&&IsUpDirection()){
			AvatarWingPart.SetDepth(data.AddPosz());
		}
		
		
		if(uEffectLayer!=null){
			uEffectLayer.transform.position = new Vector3(uEffectLayer.transform.position.x ,uEffectLayer.transform.position.y ,data.AddPosz());
		}
		
		return data;
	}
	
	public void SetBodyColor(Color color){
		if (IsReseted)
			return;
		curColor = color;
		if(AvatarBodyPart != null){
			AvatarBodyPart.SetColor(color);
		}
		if(AvatarWeaponPart != null){
			AvatarWeaponPart.SetColor(color);
		}
		if(AvatarPetPart != null){
			AvatarPetPart.SetColor(color);
		}
		if(AvatarWingPart != null){
			AvatarWingPart.SetColor(color);
		}
	}
	
	public void UpdatePlayerName(){
		if(avatarHeader != null){
			avatarHeader.UpdatePlayerName();
		}
	}
	
	/// <summary>
	/// viewInfo gets its VO in Init through InitTipsInfo, so before Init this does nothing. The
	/// name is rebuilt on VIP, team or PK value changes, and the title on a guild name change.
	/// </summary>
	public void UpdateViewInfo(){
		if(viewInfo.playerVO == null){
			return;
		}
		viewInfo.UpdateViewInfo();
		if(avatarHeader == null) {
			return;
		}
		if ((viewInfo.IsVipChange||viewInfo.IsTeamChange|| viewInfo.IsPKValueChange)){
			avatarHeader.UpdatePlayerName();
		}
		if(viewInfo.IsGuildNameChange){
			avatarHeader.UpdateTitleHeader();
		}
	}
	
	/// <summary>
	/// The hurt animation is allowed only while idle (ride states not counted) and not while
	/// riding.
	/// </summary>
	public bool CanAniHurt(){
		return IsIdle(false) && !IsRideShow;
	}
	
	/// <summary>
	/// Runs only for an initialized VO at zero HP or below. Player avatars stop here and keep their
	/// dead body shown. Other types are reset and, one second later, recycled through
	/// DestoryPlayer, which Invoke finds by its name string.
	/// </summary>
	public void PlayerDead(){
		if (!playerVO.HasInited || playerVO.curHP > 0){
			return;
		}
		IsDead = true;
		ChangeAction(PlayerAniConifg.actionStatus.DIE,false);
		avatarHeader.ResetHeader();
		shadow.gameObject.SetActive(false);
		body.transform.localPosition = new Vector3(body.transform.localPosition.x,body.transform.localPosition.y,-0.1f);
		if (playerVO.type == PlayerData.PlayerType.Player)
		{
			return;
		}
		Reset();
		Invoke("DestoryPlayer",1);
		
	}
	
	
	/// <summary>
	/// The own hero and non-positive ids are skipped. The pet manager's avatar reference is cleared
	/// first when it points at this avatar, so it does not keep a recycled one.
	/// </summary>
	private void DestoryPlayer(){
		if(false == ManagerTemplate<PlayerManager>.instance.isMe(playerVO) && playerVO.playerID > 0){
			MapAvatarData avatar = ManagerTemplate<MapAvatarManager>.instance.getAvatarData(playerVO.playerID,playerVO.type);
			if(avatar == ManagerTemplate<PetManager>.instance.petAvatarData){
				ManagerTemplate<PetManager>.instance.petAvatarData = null;
			}
			ManagerTemplate<MapAvatarManager>.instance.RecycleAvatar(playerVO.playerID,playerVO.type);
		}
	}
	
	public void Realive(){
		Init();
		ChangeAction(PlayerAniConifg.actionStatus.IDEL,true);
	}
	
	/// <summary>
	/// GetComponentsInChildren also returns the layer's own transform, so the comparison keeps the
	/// layer and recycles only its children.
	/// </summary>
	private void ResetEffectLayer(GameObject effectLayer){
		Transform[] es = effectLayer.GetComponentsInChildren<Transform>();
		foreach(Transform e in es){
			if(effectLayer.transform != e){
				Pool.Recycle( e.gameObject ,false);
			}
		}
	}
	
	private void ResetPart(GameObject obj){
		obj.SetActive(false);
	}
	
	private void ResetAniPart(GameObject obj){
		obj.SetActive(false);
	}
	
	public bool IsAvailable(){
		return !IsReseted && IsInited;
	}
	
	/// <summary>
	/// Does nothing before the first Init. The color is reset to white before IsReseted is set,
	/// because SetBodyColor returns early once the flag is on. Weapon, wing and mount parts are
	/// dropped so UpdatePlayerOutLook builds new ones, while the body part and header stay for
	/// reuse.
	/// </summary>
	public void Reset(){
		if(!IsInited){
			return;
		}
		SetBodyColor(Color.white);
		IsReseted = true;
		
		if(uEffectLayer != null){
			ResetEffectLayer(uEffectLayer);
		}
		
		if(avatarHeader != null){
			avatarHeader.ResetHeader();
		}
		
		if(AvatarBodyPart != null){
			AvatarBodyPart.ResetPart();
	}
		
		if(AvatarWeaponPart != null){
			AvatarWeaponPart.ResetPart();
		}
		AvatarWeaponPart = null;
		
		
		if(AvatarPetPart != null){
			AvatarPetPart.ResetPart();
		}	
		AvatarPetPart = null;
		
		if(AvatarWingPart != null){
			AvatarWingPart.ResetPart();
		}
		AvatarWingPart = null;
		
		if(targetEffect != null){
			Pool.Recycle(targetEffect,false);
		}
		targetEffect = null;
	}
	
	private bool IsUpDirection(){
		return AniControl.IsUpDirection();
	}
	
	public bool IsIdle(bool isIncludeRide = false){
		return AniControl.IsIdle(isIncludeRide);
	}
	
	public bool IsWalking(bool isIncludeRide){
		return AniControl.IsWalking(isIncludeRide);
	}
	
	public PlayerAniConifg.directionStatus GetDirectionState(){
		return AniControl.directionStatus;
	}
	
	public bool isRiding(){
		return IsRideShow;
	}
	
	public bool IsRideShow{
		get{
			return playerVO.isRide;
		}
	}
	
	public bool IsAttacking(){
		return AniControl.actionStatus == PlayerAniConifg.actionStatus.ATTACK;
	}
	
	/// <summary>
	/// Keys are the animation resource ids of existing parts, with null values. Dictionary.Add
	/// needs the ids to be distinct and throws ArgumentException on a repeat.
	/// </summary>
	public Dictionary<string,string> GetAniResIDList(){
		Dictionary<string,string> list = new Dictionary<string, string>();
		if(AvatarBodyPart!=null&&!string.IsNullOrEmpty(AvatarBodyPart.AniResId())){
			list.Add(AvatarBodyPart.AniResId(),null);
		}
		if(AvatarWingPart!=null&&!string.IsNullOrEmpty(AvatarWingPart.AniResId())){
			list.Add(AvatarWingPart.AniResId(),null);
		}
		if(AvatarWeaponPart!=null&&!string.IsNullOrEmpty(AvatarWeaponPart.AniResId())){
			list.Add(AvatarWeaponPart.AniResId(),null);
		}
		if(AvatarPetPart!=null&&!string.IsNullOrEmpty(AvatarPetPart.AniResId())){
			list.Add(AvatarPetPart.AniResId(),null);
		}	
		return list;
	}
	
	/// <summary>
	/// After a buff change, reapplies the cover or invisibility alpha and rebuilds the header name.
	/// </summary>
	public void UpdateBuffViewEffect(){
		checkInCover();
		if(avatarHeader != null){
			avatarHeader.UpdatePlayerName();
		}
	}
}
