/*
 * Loads the crafting config tables in OnInit, answers lookups into them, and keeps the compose
 * recipe tree and the craft page red points current. Hero info rebuilds recipelist from compose
 * rows that fit the player's sex and career, then recomputes the menu maxima and the red points. A
 * level change rebuilds only the tree, and item updates rerun the red point checks. Strengthen and
 * buy-count replies become events or notifications for the UI. The three tables loaded without an
 * error report are the only ones whose lookups check for null.
 */
using System.Collections.Generic;
using PrireLin.Managers;
using UnityEngine;
using Common;
using PrireLin;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;
using Config;

public class CraftManager: ManagerTemplate<CraftManager> {

	/// <summary>
	/// The compose table, read by ClassifyRecipe and by the id lookups.
	/// </summary>
	private Config.ComposecfgTbl _tpl;
	private Config.ResolvecfgTbl _dctpl;
	private Config.StrengthenTbl _strengtpl;
	private Config.StrengthenRatioTbl _strengRatiotpl;
	private Config.DataStrengthenLvRatioTbl _strengthenLVRatiotpl;
	private Config.EvolutioncfgTbl _evolutiontpl;
	private Config.GradualecfgTbl _gradualetpl;
	private Config.DataStrengthenExtendTbl _transfertpl;
	private Config.DataReplaceTbl _refreshtpl;
	private Config.StrenLvLimitDataTbl _strengthlimittpl;
	private List<Recipe> recipelist=new List<Recipe>();
	/// <summary>
	/// When false, CheckPageComposeHint always sets the compose red point to 0.
	/// </summary>
	public  bool isNeedRecipeHint=true;
	public 	bool isNeedStrengthenHint=true;
	/// <summary>
	/// The largest sub-recipe count of any recipe, set by CalMaxRecipeMenuNum.
	/// </summary>
	private int maxSubRecipeNum;
	/// <summary>
	/// The largest compose list size of any sub-recipe, set by CalMaxRecipeMenuNum.
	/// </summary>
	private int maxFinalRecipeNum;
	public List<Recipe> Recipelist{
		get{return recipelist;}
	}
	
	public int MaxSubRecipe{
		get{return maxSubRecipeNum;}
	}
	
	public int MaxFinalRecipe{
		get{return maxFinalRecipeNum;}
	}

	/// <summary>
	/// Reset to false by each ClassifyRecipe call; nothing in this class sets it to true.
	/// </summary>
	public bool isRecipeUsed=false;
	public bool isHasClickStone=false;
	public bool isStoneHasRedPoint=false;
	/// <summary>
	/// While this is false, CanRecipeUse rejects affordable recipes of the first sub-type it
	/// string-compares, after setting isStoneHasRedPoint.
	/// </summary>
	public bool isFirstStoneRed=true;

	public bool isHasClickMeti=false;
	public bool isMetiHasRedPoint=false;
	public bool isFirstMetiRed=true;
	public int nChooseProperty=-1;
	
	/// <summary>
	/// The last level seen by _OnPlayerInfoUpdate; because it starts at 0, the first update with
	/// any nonzero level rebuilds the tree.
	/// </summary>
	private int tempPlayerLV=0;
	public PlayerResolveExpResp nPlayerResExp;
	public InvGameItem nRefreshItem;
	public InvGameItem nRefreshItem_2;
	protected override void OnInit()
	{
		_tpl = DataManager.instance.GetData<ComposecfgTbl>(ResConfig.TPL_COMPOSE);
		if(_tpl==null)
		{
			// A missing table is only reported and initialization continues; later lookups into
			// that table then fail with a null reference.
			ErrorLogManager.instance.SendErrorLog("Error: Lost Compose template");
		}
		
		_dctpl = DataManager.instance.GetData<ResolvecfgTbl>(ResConfig.TPL_DECOMPOSE);
		if(_dctpl==null)
		{
			ErrorLogManager.instance.SendErrorLog("Error: Lost Decompose template");
		}
		
		_strengtpl = DataManager.instance.GetData<StrengthenTbl>(ResConfig.TPL_STRENGTHEN);
		if(_strengtpl==null)
		{
			ErrorLogManager.instance.SendErrorLog("Error: Lost StrengthenTbl");
		}
		
		_strengRatiotpl=DataManager.instance.GetData<Config.StrengthenRatioTbl>(ResConfig.TPL_STRENGTHENRATIO);
		if(_strengRatiotpl==null)
		{
			ErrorLogManager.instance.SendErrorLog("Error: Lost StrengthenRatioTbl");
		}
		
		_strengthenLVRatiotpl=DataManager.instance.GetData<Config.DataStrengthenLvRatioTbl>(ResConfig.TPL_STRENGTHENLVRATIO);
		if(_strengthenLVRatiotpl==null)
		{
			ErrorLogManager.instance.SendErrorLog("Error: Lost DataStrengthenLvRatioTbl");
		}

		_evolutiontpl = DataManager.instance.GetData<EvolutioncfgTbl>(ResConfig.TPL_EVOLUTION);
		if(_evolutiontpl==null)
		{
			ErrorLogManager.instance.SendErrorLog("Error: Lost EvolutioncfgTbl");
		}
		
		_gradualetpl = DataManager.instance.GetData<GradualecfgTbl>(ResConfig.TPL_GRADUALE);
		if(_gradualetpl==null)
		{
			ErrorLogManager.instance.SendErrorLog("Error: Lost GradualecfgTbl");
		}

		// These three loads are not reported when missing; their lookup methods check for null and
		// return null instead.
		_strengthlimittpl=DataManager.instance.GetData<StrenLvLimitDataTbl>(ResConfig.TPL_STRENGTH_LIMIT_LV);
		_transfertpl=DataManager.instance.GetData<DataStrengthenExtendTbl>(ResConfig.TPL_TRANSFER_TBL);
		_refreshtpl=DataManager.instance.GetData<DataReplaceTbl>(ResConfig.TPL_REFRESH_TBL);

		ProtocolManager.instance.AddProtocolListener(CommandCode.GOODS_STRENGTHEN_EQUIP_RESP,this._OnGetStrengthenResp);
		ProtocolManager.instance.AddProtocolListener(CommandCode.GOODS_BUY_STRENGTHEN_NUM_RESP,this._OnGetBuyStrengthenNumResp);
		ProtocolManager.instance.AddProtocolListener(CommandCode.PLAYER_RESOLVE_EXP_RESP,this._OnGetPlayerResolveExp);
		EventManager.instance.AddEventListener(EventManager.instance,"GET_HERO_INFO",this._OnGetHeroInfo);
		EventManager.instance.AddEventListener(ManagerTemplate<PlayerManager>.instance,"UPDATE_PLAYER_INFO",this._OnPlayerInfoUpdate);
		
		EventManager.instance.AddEventListener(EventManager.instance,"EQUIPMENT_UPDATE",this._OnPlayerGoodsUpdate);
		EventManager.instance.AddEventListener(EventManager.instance,"BACKPACK_UPDATE",this._OnPlayerGoodsUpdate);
		EventManager.instance.AddEventListener(ManagerTemplate<ItemManager>.instance,"STORAGE_DATA_READY",this._OnPlayerGoodsUpdate);

	}


	protected override void OnDispose()
	{
		ProtocolManager.instance.RemoveProtocolListener(CommandCode.GOODS_STRENGTHEN_EQUIP_RESP,this._OnGetStrengthenResp);
		ProtocolManager.instance.RemoveProtocolListener(CommandCode.GOODS_BUY_STRENGTHEN_NUM_RESP,this._OnGetBuyStrengthenNumResp);
		ProtocolManager.instance.RemoveProtocolListener(CommandCode.PLAYER_RESOLVE_EXP_RESP,this._OnGetPlayerResolveExp);
		EventManager.instance.RemoveEventListener(EventManager.instance,"GET_HERO_INFO",this._OnGetHeroInfo);
		EventManager.instance.RemoveEventListener(ManagerTemplate<PlayerManager>.instance,"UPDATE_PLAYER_INFO",this._OnPlayerInfoUpdate);
		
		EventManager.instance.RemoveEventListener(EventManager.instance,"EQUIPMENT_UPDATE",this._OnPlayerGoodsUpdate);
		EventManager.instance.RemoveEventListener(EventManager.instance,"BACKPACK_UPDATE",this._OnPlayerGoodsUpdate);
		EventManager.instance.RemoveEventListener(ManagerTemplate<ItemManager>.instance,"STORAGE_DATA_READY",this._OnPlayerGoodsUpdate);
	}


	void CalMaxRecipeMenuNum()
	{
		// Example: recipes with 2 and 3 sub-recipes whose lists hold at most 5 rows give 3 and 5;
		// an empty recipelist gives 0 and 0.
		int maxsublen = 0;
		int maxrecipelen = 0;
		foreach (Recipe r in recipelist) {

			if(r.subrecipelist.Count>maxsublen)
			{
				maxsublen=r.subrecipelist.Count;
			}

			foreach(SubRecipe sr in r.subrecipelist)
			{
				if(sr.composecfglist.Count>maxrecipelen)
				{
					maxrecipelen=sr.composecfglist.Count;
				}
			}

		}
		this.maxSubRecipeNum = maxsublen;
		this.maxFinalRecipeNum = maxrecipelen;
	}
	private void _OnGetHeroInfo(params object[] args){
		// A fresh list is needed because ClassifyRecipe only appends; the maxima and red points
		// are then computed from the rebuilt tree.
		this.recipelist = new List<Recipe>();
		ClassifyRecipe ();
		CalMaxRecipeMenuNum ();
		CheckCraftFunctionHint ();
	}

	void _OnPlayerGoodsUpdate(params object[] args)
	{
		CheckCraftFunctionHint();
	}

	/// <summary>
	/// Checks the craft function hint.
	/// </summary>
	public void CheckCraftFunctionHint()
	{
		CheckPageStrengthenHint();
		CheckPageComposeHint();
	}

	private void _OnPlayerInfoUpdate(params object[] args)
	{
		// Only a level change rebuilds the tree. The menu maxima are recomputed only in
		// _OnGetHeroInfo, and red points are not rechecked here.
		if(tempPlayerLV != PlayerManager.me.lv){
			tempPlayerLV = PlayerManager.me.lv;
			this.recipelist = new List<Recipe>();
			ClassifyRecipe ();
		}
	}

	void ClassifyRecipe()
	{
		// Assumes recipelist is empty or freshly reset; both callers reset it first, since a call on
		// an existing list duplicates entries.
		isRecipeUsed=false;
		foreach (Composecfg cc in _tpl.data) {
						// Sex 0 and career 0 match every player. Level is not filtered here;
						// isRecipeOpen and the hint checks apply it.
						if (cc.sex != PlayerManager.me.sex && cc.sex != 0)
								continue;

						if (cc.career == PlayerManager.me.career || cc.career == 0) {
								// Groups keep first-appearance order: rows (A,x), (A,y), (B,x)
								// give recipe A with sub-recipes x and y, then recipe B with
								// sub-recipe x.
								int srecipe_i = recipelist.FindIndex (delegate(Recipe e) {
										return e.type == cc.recipetype.type;
								});

								if (srecipe_i != -1) {
										int recipeType_i = recipelist [srecipe_i].subrecipelist.FindIndex (delegate(SubRecipe e) {
												return e.subtype == cc.recipesubtype.subtype;
										});

										if (recipeType_i != -1)
												recipelist [srecipe_i].subrecipelist [recipeType_i].composecfglist.Add (cc);
										else {
												SubRecipe newSubRecipe = new SubRecipe ();
												newSubRecipe.subtype = cc.recipesubtype.subtype;
												newSubRecipe.subtypedes = cc.recipesubtype.subtypedes;
												newSubRecipe.composecfglist.Add (cc);
												recipelist [srecipe_i].subrecipelist.Add (newSubRecipe);
										}

								} else {
										Recipe newrecipe = new Recipe ();
										newrecipe.type = cc.recipetype.type;
										newrecipe.typedes = cc.recipetype.typedes;

										SubRecipe newSubRecipe = new SubRecipe ();
										newSubRecipe.subtype = cc.recipesubtype.subtype;
										newSubRecipe.subtypedes = cc.recipesubtype.subtypedes;
										newSubRecipe.composecfglist.Add (cc);
										newrecipe.subrecipelist.Add (newSubRecipe);
										recipelist.Add (newrecipe);
								}
				
						}
				}

	}

	private void _OnGetBuyStrengthenNumResp(params object[] args){
		int code=(int)args[0];
		if(code==0)
		{
			GoodsBuyStrengthenNumResp proto=args[1] as GoodsBuyStrengthenNumResp;
			// Only status 1 sends the notification and any other status is logged; nonzero result
			// codes are dropped without a log.
			if(proto.status==1)
			{
				Facade.Instance.SendNotification("CRAFT_STRENGTHEN_ITEM_CHANCE_UPDATE",proto);
			}
			else{
				ErrorLogManager.instance.SendErrorLog("Error: Buy Strengthne Num Fail");
			}
		}
	}
	private void _OnGetPlayerResolveExp(params object[] args){
		// Stored whatever args[0] holds, as long as the cast gives a non-null response.
		PlayerResolveExpResp proto=args[1] as PlayerResolveExpResp;
		if(proto !=null){
			this.nPlayerResExp=proto;
		}
	}
	private void _OnGetStrengthenResp(params object[] args){
		int code=(int)args[0];
		if(code==0)
		{
			GoodsStrengthenEquipResp proto=args[1] as GoodsStrengthenEquipResp;
			// Both the success and the failure event carry the response; failure also shows tip
			// 214.
			if(proto.status==1)
			{
				EventManager.instance.DispatchEvent(ManagerTemplate<CraftManager>.instance,"CRAFT_STRENGTHEN_SUCCESS",new object[]{proto});
			}
			else
			{
				TipsManager.ShowTip(214);
				EventManager.instance.DispatchEvent(ManagerTemplate<CraftManager>.instance,"CRAFT_STRENGTHEN_FAIL",new object[]{proto});
			}
		}
	}

	public Strengthen GetStrengthenConfig(int lv)
	{
		// List.Find gives null when no row has this level.
		return _strengtpl.data.Find(delegate (Strengthen e) {
			return e.strengthenLevel==lv;
		});
	}

	public StrengthenRatio GetStrengthenRatioConfig(int pos){

		return _strengRatiotpl.data.Find(delegate (StrengthenRatio e) {
			return e.position==pos;
		});
	}
	public DataStrengthenLvRatio GetStrengthenLVRatioConfig(int lv,int color){
		
		return _strengthenLVRatiotpl.data.Find(delegate (DataStrengthenLvRatio e) {
			return e.level==lv && e.color==color;
		});
	}

	public Resolvecfg GetDecomposeRecipe(int goodsID)
	{
		return _dctpl.data.Find(delegate (Resolvecfg e) {
			return e.goodsId==goodsID;
		});
		
	}


	public Composecfg GetComposeRecipe(int recipeid)
	{
		return _tpl.data.Find(delegate (Composecfg e) {
			return e.id==recipeid;
		});

	}
	
	public Evolutioncfg GetEvolutionRecipe(int recipeid)
	{
		return _evolutiontpl.data.Find(delegate (Evolutioncfg e) {
			return e.id==recipeid;
		});
	}

	public Gradualecfg GetGradualeRecipe(int recipeid)
	{
		return _gradualetpl.data.Find(delegate (Gradualecfg e) {
			return e.id==recipeid;
		});
	}

	public StrenLvLimit GetStrengthLimitByLv(int lv){
		if(_strengthlimittpl!=null){
			for(int i=0;i<_strengthlimittpl.data.Count;i++){
				// The bounds are inclusive and the first matching row wins, so for lv 10 rows
				// covering 1–10 and 10–20 give the first row.
				if(_strengthlimittpl.data[i].min<=lv && _strengthlimittpl.data[i].max>=lv){
					return _strengthlimittpl.data[i];
				}
			}
		}
		return null;
	}

	public InvGameItem GetEvolutionOutput(Evolutioncfg ecfg)
	{
		// Uses only the first goods of the first output entry; an empty output or goods list
		// throws.
		int goodsId=ecfg.output[0].goodsList[0].id;
		int num=ecfg.output[0].goodsList[0].num;
		return new InvGameItem(goodsId,0,(short)num);
	}
	
	public InvGameItem GetGradualeOutput(Gradualecfg gcfg)
	{
		// Always yields a single item of the output id.
		int goodsId=gcfg.output;
		int num=1;
		return new InvGameItem(goodsId,0,(short)num);
	}

	
	public bool CanRecipeUse(Composecfg recipe)
	{
		// Every cost item is checked with no early exit, so the red point flags below are set for
		// each affordable item even when another item is short.
		bool flag=true;
		foreach (ComposeGoodsType gt in recipe.costGoods) {
			// Example: a cost of 3 for an item owned 2 times makes the recipe unusable.
			if (gt.num>ManagerTemplate<ItemManager>.instance.SpecifyItemCount(gt.cfgId)) {
				flag=false;
			}
			else if(recipe.recipesubtype.subtypedes=="强化石")
			{
				// For affordable items of this sub-type, this marks the red point, and the recipe
				// is refused once isFirstStoneRed is false.
				isStoneHasRedPoint=true;
				if(!isFirstStoneRed){
					flag=false;
				}
			}
			else if(recipe.recipesubtype.subtypedes=="贵重材料")
			{
				isMetiHasRedPoint=true;
				if(!isFirstMetiRed){
					flag=false;
				}
			}
		}

		return flag;
	}

	public bool CheckFRHint(Recipe r)
	{
		bool flag=false;
		foreach (SubRecipe sr in r.subrecipelist) {
					
			foreach(Composecfg cf in sr.composecfglist)
			{
				
				// The && chain short-circuits, so CanRecipeUse and its flag changes run only for
				// recipes at or below the player's level; the hint check uses the first goods of
				// the first compose output.
				if(cf.lv<=PlayerManager.me.lv && CanRecipeUse(cf) && ManagerTemplate<ItemManager>.instance.isNeedComposeHint(cf.composeGoods[0].goodsList[0].id))
				{
					flag=true;
				}
			}
					
		}


		return flag;
	}

	public bool CheckSRHint(SubRecipe sr)
	{
		bool flag=false;
		foreach(Composecfg cf in sr.composecfglist)
		{
			
			// Same test as CheckFRHint, limited to one sub-recipe; an empty list gives false.
			if(cf.lv<=PlayerManager.me.lv && CanRecipeUse(cf) && ManagerTemplate<ItemManager>.instance.isNeedComposeHint(cf.composeGoods[0].goodsList[0].id))
			{
				flag=true;
			}
		}

		return flag;
	}
	

	public bool HasRecipeCanUse()
	{
		// Scans the whole tree with no early exit, so the CanRecipeUse flag changes apply to every
		// eligible recipe; an empty tree gives false.
		bool flag=false;
		foreach (Recipe r in recipelist) {
						foreach (SubRecipe sr in r.subrecipelist) {
					
				foreach(Composecfg cf in sr.composecfglist)
				{

					if(cf.lv<=PlayerManager.me.lv && CanRecipeUse(cf) && ManagerTemplate<ItemManager>.instance.isNeedComposeHint(cf.composeGoods[0].goodsList[0].id))
					{
						flag=true;
					}
				}
					
			}

				}

		return flag;
	}

	public bool isRecipeOpen(Composecfg recipe)
	{

		if(recipe==null)return false;

		bool flag=false;
		// Uses the same sex and career filter as ClassifyRecipe, plus a level check.
		if(recipe.sex != PlayerManager.me.sex && recipe.sex != 0)return false;
		if (recipe.career==PlayerManager.me.career || recipe.career==0) {
			if(recipe.lv<=PlayerManager.me.lv)
			{
					flag=true;

			}
		}
		return flag;
	}

	public List<RecipeMeterial> CollectRecipeMaterial(Composecfg recipe){
		
		List<RecipeMeterial> rmlist=new List<RecipeMeterial>();
		
		for(int i=0;i<recipe.costGoods.Count;i++)
		{
			
			RecipeMeterial rm=new RecipeMeterial();
			rm.MeterialItem=recipe.costGoods[i];
			// Descriptions are matched by position, so a fifth or later cost item keeps
			// MeterialDes null.
			switch(i)
			{
			case(0):
				rm.MeterialDes=recipe.costGoodsDesc.descType1;
				break;
			case(1):
				rm.MeterialDes=recipe.costGoodsDesc.descType2;
				break;
			case(2):
				rm.MeterialDes=recipe.costGoodsDesc.descType3;
				break;
			case(3):
				rm.MeterialDes=recipe.costGoodsDesc.descType4;
				break;
			}
			
			rmlist.Add(rm);
		}
		
		return rmlist;
		
	}

	public List<EvolutionMeterial> CollectEvolutionMaterial(Gradualecfg evolution){

		List<EvolutionMeterial> evolutionlist=new List<EvolutionMeterial>();

		for(int i=0;i<evolution.costGoods.Count;i++)
		{
			
			EvolutionMeterial em=new EvolutionMeterial();
			em.MeterialItem=evolution.costGoods[i];
			switch(i)
			{
			case(0):
					em.MeterialDes=evolution.costGoodsDesc.descType1;
					break;
			case(1):
					em.MeterialDes=evolution.costGoodsDesc.descType2;
					break;
			case(2):
					em.MeterialDes=evolution.costGoodsDesc.descType3;
					break;
			case(3):
					em.MeterialDes=evolution.costGoodsDesc.descType4;
					break;
			}
			
			evolutionlist.Add(em);
		}
		
		return evolutionlist;
		
	}

	public int CalMaxComposeNum(List<RecipeMeterial> materiallist)
	{
		// -1 means no material has been counted yet; an empty list, or one whose items are all
		// null, returns -1.
		int maxcomposeNum=-1;
	
		foreach (RecipeMeterial rm in materiallist) {
			
			if(rm.MeterialItem!=null)
			{
				int belongNum=ManagerTemplate<ItemManager>.instance.SpecifyItemCount(rm.MeterialItem.cfgId);
				// Integer division, and the smallest result over all materials wins: 7 owned at 2
				// per craft allows 3, 20 owned at 3 per craft allows 6, so the result is 3. A num
				// of 0 throws DivideByZeroException.
				int maxthiscomposeNum=belongNum/rm.MeterialItem.num;

				if(maxcomposeNum==-1)
				{
					maxcomposeNum=maxthiscomposeNum;
				}
				else{

					if(maxthiscomposeNum<maxcomposeNum)
					{
						maxcomposeNum=maxthiscomposeNum;
					}

				}
				}
		}

		return maxcomposeNum;
	}

	public int CalMaxComposeNum(Composecfg recipe){
		
		int maxcomposeNum=0;
		
		List<RecipeMeterial> materiallist=CollectRecipeMaterial(recipe);
		
		
		maxcomposeNum=CalMaxComposeNum(materiallist);
		
		// Caps the result at 99; the -1 from an empty material list passes through unchanged.
		if(maxcomposeNum>99)
		{
			maxcomposeNum=99;
		}
		return maxcomposeNum;
	}
	
	public SubRecipe LocateSubRecipe(Composecfg recipe)
	{


		// Finds the first recipe whose tree holds a row with this id, then the first sub-recipe
		// inside it; returns null when the id is absent or recipelist has not been built.
		Recipe r= recipelist.Find(delegate (Recipe e) {
			
			return e.subrecipelist.Exists(
				delegate(SubRecipe l){
				return l.composecfglist.Exists(
					delegate(Composecfg h){
					return h.id == recipe.id;
				});
			});
			
		});
		
		if(r==null)return null;
		
		SubRecipe sr= r.subrecipelist.Find(delegate (SubRecipe e) {
			
			return e.composecfglist.Exists(
				delegate(Composecfg l){
				return l.id == recipe.id;
			});
			
		});
		
		
		return sr;
	}


	public Recipe LocateRecipe(Composecfg recipe)
	{
		
		
		// Same search as LocateSubRecipe, stopping at the recipe level.
		Recipe r= recipelist.Find(delegate (Recipe e) {
			
			return e.subrecipelist.Exists(
				delegate(SubRecipe l){
				return l.composecfglist.Exists(
					delegate(Composecfg h){
					return h.id == recipe.id;
				});
			});
			
		});
	
		return r;
	}

	public void CheckPageComposeHint(){
		// The red point is set to 1 only when hints are on and some recipe qualifies; otherwise it
		// is set to 0.
		if(isNeedRecipeHint){
			if(HasRecipeCanUse()){
				ManagerTemplate<RedPointManager>.instance.updateRedPoint("CRAFT_PAGE2_COMPOSE",1);
			}else{
				ManagerTemplate<RedPointManager>.instance.updateRedPoint("CRAFT_PAGE2_COMPOSE",0);
			}
		}else{
			ManagerTemplate<RedPointManager>.instance.updateRedPoint("CRAFT_PAGE2_COMPOSE",0);
		}
	}

	public void CheckPageStrengthenHint(){
		if(isNeedStrengthenHint){
			// Whether any equipment can be strengthened is decided by ItemManager, not by this
			// class's tables.
			if(ManagerTemplate<ItemManager>.instance.HasEquipCanStrengthen()){
				ManagerTemplate<RedPointManager>.instance.updateRedPoint("CRAFT_PAGE3_STRENGTH",1);
			}else{
				ManagerTemplate<RedPointManager>.instance.updateRedPoint("CRAFT_PAGE3_STRENGTH",0);
			}
		}else{
			ManagerTemplate<RedPointManager>.instance.updateRedPoint("CRAFT_PAGE3_STRENGTH",0);
		}
	}
	public CfgStrengthenExtend GetTransferCfgByLv(int oldlv,int newlv,int strength){
		if(_transfertpl!=null){
			for(int i=0;i<_transfertpl.data.Count;i++){
				// All three values must match a single row; returns null if no row matches or the
				// table was not loaded.
				if(oldlv==_transfertpl.data[i].equipLv && newlv==_transfertpl.data[i].extendEquipLv && strength==_transfertpl.data[i].strengthenLv){
					return _transfertpl.data[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Gets the craft refresh CFG.
	/// </summary>
	/// <returns>The craft refresh CFG.</returns>
	/// <param name="lv">Lv.</param>
	public CfgReplace GetCraftRefreshCfg(int lv){
		// Returns the first row whose lv equals lv, or null when the table was not loaded or no
		// row matches.
		if(_refreshtpl!=null){
			for(int i=0;i<_refreshtpl.data.Count;i++){
				if(_refreshtpl.data[i].lv==lv){
					return _refreshtpl.data[i];
				}
			}
		}
		return null;
	}


}
