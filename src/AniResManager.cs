/*
 * Loads and caches bundle resources, keyed by loader name, and starts at most one queued load at a
 * time from the tick-driven Update. GetAssets is the shared entry point. The first request for a
 * name creates an AnimationResData, queues it and stores the caller's callback. Later requests
 * increase its request count and either return the resource or add another callback. LoadAsset
 * starts the bundle load; its completion sets mainResource, fires the callbacks through LoadComp
 * and sets lastLoadTime to 0 so Update may start the next entry. reset empties the queue and
 * unloads or re-queues entries depending on IsHeroAssets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using PrireLin.Interfaces;
using PrireLin.Loader;
using PrireLin.Managers;
using PrireLin.Managers.Helper;

public class AniResManager : ManagerTemplate<AniResManager>, ITickObject
{
	public AniResManager ()
	{
	}

	Dictionary<string, Texture> textureResDict = new Dictionary<string, Texture>();

	/// <summary>
	/// Holds one entry per loader name from the first request onward, even while the load is
	/// pending; mainResource stays null until the bundle callback fills it.
	/// </summary>
	Dictionary<string, AnimationResData> resPathDict = new Dictionary<string,AnimationResData> ();
	protected override void OnInit ()
	{
		SetDisposeOrder(ManagerDisposeOrder.AniResManagerID);
		// Registering as a tick object is what drives Update, so without it nothing queued is ever
		// loaded.
		PrireLin.ZALMERIOBaseEngine.AddTickObject(AniResManager.instance);
	}
	protected override void OnDispose ()
	{
		PrireLin.ZALMERIOBaseEngine.RemoveTickObject(instance);
		// reset(true) unloads every entry's bundle with true and removes every entry from
		// resPathDict.
		reset(true);
	}

	public void Update()
	{
		if(loadPathQueue.Count == 0)
		{
			return;
		}
		// A lastLoadTime of 0 means no load is waiting. Otherwise more than 5 server seconds must
		// pass: a load started at 100 blocks Update until 106, when the next entry starts even if
		// the first hasn't completed.
		if(lastLoadTime == 0 || TimeManager.instance.CurServerTimeSec() - lastLoadTime > 5)
		{
			// Picks the first entry whose RequireCount is above 3, which hero assets always pass
			// (they report 100); if none qualifies, index stays 0 and the oldest queued entry is
			// loaded.
			int index = 0;
			for(int i=0; i<loadPathQueue.Count; i++)
			{
				AnimationResData data = loadPathQueue[i];
				if(data.RequireCount > 3)
				{
					index = i;
					break;
				}
			}
			LoadAsset(loadPathQueue[index]);
			// The entry is removed only after LoadAsset has read it, using the index picked in the
			// loop above.
			loadPathQueue.RemoveAt(index);
		}
	}

	List<AnimationResData> loadPathQueue = new List<AnimationResData>();
	/// <summary>
	/// Server seconds when the most recent load started; completion, a missing config and reset all
	/// set it back to 0.
	/// </summary>
	long lastLoadTime = 0;

	void LoadAsset(AnimationResData assetData)
	{
		// The start time is stamped before the load begins so Update waits while this load is in
		// flight.
		lastLoadTime = TimeManager.instance.CurServerTimeSec();
		AssetsLoader assetLoader;
		if (VersionManager.instance.versionConfig.ContainsKey(assetData.loaderName))
		{
			VersionVO version = VersionManager.instance.versionConfig[assetData.loaderName];
			version.isAssetsBundle = true;
			assetLoader = AssetsLoader.Load(version, ld=>{
				// Texture entries load the object named exactly as the loader; every other type
				// adds a suffix, so loader "m12" of type monster loads "m12_animation".
				string suffix = assetData.aniType == AnimationResData.AniType.texture ? string.Empty : "_animation";
				AssetsLoader.Get(version.id).GetObjectAsync(assetData.loaderName + suffix,obj=>{
					resPathDict[assetData.loaderName].mainResource = obj;
					// mainResource is set before LoadComp runs, so a callback that calls a Get
					// method again receives the loaded object.
					resPathDict [assetData.loaderName].LoadComp ();
					lastLoadTime = 0;
				});
			});
			// The loader is assigned right after Load returns; reset relies on a null loader to
			// spot entries whose load never started.
			resPathDict [assetData.loaderName].loader = assetLoader;
		}else
		{
			// Clearing the time lets the next Update move on to the next queued entry at once.
			// This path doesn't call LoadComp, so the entry stays in resPathDict without a
			// resource.
			lastLoadTime = 0;
			DaltaVo.LogError("AniResManager load asset not found version config:  " + assetData.loaderName);
			ErrorLogManager.instance.SendErrorLog("AniResManager load asset not found version config:  " + assetData.loaderName);
		}
	}

	/// <summary>
	/// An empty resName becomes loaderID + "_animation" and any other name gets the suffix, so
	/// "boss" becomes "boss_animation". The method returns null until the bundle has loaded;
	/// callBack then fires, and the caller must call again to get the component.
	/// </summary>
	public tk2dSpriteAnimation GetAssetAnimation(string loaderID, AnimationResData.AniType aniType, Action callBack = null, string resName = "")
	{
		if(string.IsNullOrEmpty(resName))
		{
			resName = loaderID + "_animation";
		}else
		{
			resName = resName + "_animation";
		}
		UnityEngine.Object assObj = GetAssets (loaderID, resName, aniType, callBack);
		if (assObj != null) {
			return (assObj as GameObject).GetComponent<tk2dSpriteAnimation> ();
		}
		return null;
	}


	/// <summary>
	/// A null, empty or "0" id counts as no asset and registers no callback. The first request
	/// creates and queues the entry without calling require, so its count starts at 0. A callback
	/// is stored only while the resource is missing, and a null callback is logged later by
	/// LoadComp.
	/// </summary>
	UnityEngine.Object GetAssets(string loaderID, string resName, AnimationResData.AniType aniType, Action callBack = null)
	{
		if (string.IsNullOrEmpty(loaderID) || loaderID == "0")
		{
			return null;
		}
		if (resPathDict.ContainsKey (loaderID)) {
			resPathDict [loaderID].require ();
			if (resPathDict [loaderID] != null && resPathDict [loaderID].mainResource != null) {
				return resPathDict [loaderID].GetResource (resName);
			}else
			{
				resPathDict [loaderID].AddLoadCompCallBack(callBack);
				return null;
			}
		} else {

			AnimationResData resData = AnimationResData.Create(loaderID, aniType);
			loadPathQueue.Add(resData);
			resPathDict.Add (loaderID, resData);
			resPathDict [loaderID].AddLoadCompCallBack(callBack);
			return null;
		}

	}

	/// <summary>
	/// Removes one matching delegate from the pending list. Nothing happens for an unknown name or
	/// after LoadComp has cleared the list.
	/// </summary>
	public void RemoveLoadCompCallBack(string aniResID, Action OnResLoadComp)
	{
		if (resPathDict.ContainsKey (aniResID))
		{
			resPathDict [aniResID].RemoveLoadCallBack (OnResLoadComp);
		}
	}

	/// <summary>
	/// Keeps the first texture stored under a name; later calls with that name, and null textures,
	/// leave the cache unchanged.
	/// </summary>
	public void AddTextureCache(string assetName, Texture textureObj)
	{
		if(!textureResDict.ContainsKey(assetName))
		{
			if(textureObj != null)
			{
				textureResDict[assetName] = textureObj;
			}
		}
	}

	public void SetItemIconWithColor(UISprite spIcon, string spriteName, Color spColor)
	{
		SetIcon(spIcon, ResConfig.ITEM_LOADER_NAME, "AtlasPackItemIcon", spriteName, spColor);
	}

	/// <summary>
	/// 设置功能icon.
	/// </summary>
	public void SetFunctionIconWithColor(UISprite funcIcon, string funcIconName, Color spColor)
	{
		SetIcon(funcIcon, ResConfig.FUNCTION_LOADER_NAME,"AtlasPackFucICON" , funcIconName,   spColor);
	}

	public void SetItemIcon(UISprite spIcon, string spriteName)
	{
		SetIcon(spIcon, ResConfig.ITEM_LOADER_NAME,"AtlasPackItemIcon" , spriteName,  Color.white);
	}

	/// <summary>
	/// 设置功能icon.
	/// </summary>
	public void SetFunctionIcon(UISprite funcIcon, string funcIconName )
	{
		SetIcon(funcIcon, ResConfig.FUNCTION_LOADER_NAME,"AtlasPackFucICON", funcIconName,  Color.white);
	}

	/// <summary>
	/// When no loader is registered for loaderName, the sprite uses an atlas from Resources:
	/// ITEM_ATLAS for the item loader and FUNCTION_ATLAS for any other name. Otherwise a
	/// SpriteAtlasLoader is added on first use and given the bundle atlas name. Exceptions are
	/// reported, not rethrown.
	/// </summary>
	public void SetIcon(UISprite spIcon, string loaderName, string atlasName, string iconName, Color spColor)
	{
		try
		{
			if(AssetsLoader.Get(loaderName) == null)
			{
				if(loaderName == ResConfig.ITEM_LOADER_NAME)
				{
					spIcon.atlas = Resources.Load(ResConfig.ITEM_ATLAS,typeof(UIAtlas)) as UIAtlas;
				}else
				{
					spIcon.atlas = Resources.Load(ResConfig.FUNCTION_ATLAS,typeof(UIAtlas)) as UIAtlas;
				}
				spIcon.spriteName = iconName;
				spIcon.color = spColor;
			}else
			{
				if(spIcon.GetComponent<SpriteAtlasLoader>() == null)
				{
					spIcon.gameObject.AddComponent<SpriteAtlasLoader>();
				}
				spIcon.GetComponent<SpriteAtlasLoader>().SetAsset(loaderName, atlasName, iconName, spColor);
			}
		}catch(Exception e)
		{
			HttpUtil.ReportError("AniResManager SetIcon: " + e.Message);
		}
	}

	public UIAtlas GetSpriteAtlasAsset(string loadName, string assetName, Action callBack)
	{
		// The texture type makes the queued load fetch the object named exactly as the loader;
		// assetName is then looked up through GetResource.
		UnityEngine.Object assObj = GetAssets (loadName, assetName, AnimationResData.AniType.texture, callBack);
		if (assObj == null) {
			return null;
		}
		return (assObj as GameObject).GetComponent<UIAtlas>();
	}

	/// <summary>
	/// Loads the and get the texture by name.
	/// </summary>
	public Texture GetTexture(string loaderName, string assetName, Action callBack)
	{
		// Returns null while loading and also when the found object isn't a Texture.
		UnityEngine.Object assObj = GetAssets (loaderName, assetName, AnimationResData.AniType.texture, callBack);
		if(assObj is Texture)
		{
			Texture texturePic = assObj as Texture;
			return texturePic;
		}
		return null;
	}

	/// <summary>
	/// Loads the text asset by UI loader config name and resource name.
	/// </summary>
	public TextAsset GetTextAsset(string loaderName, string assetName, Action callBack)
	{
		// Uses the texture load path as well, so the loader's own object is loaded first and
		// assetName is read from that entry.
		UnityEngine.Object assObj = GetAssets(loaderName, assetName, AnimationResData.AniType.texture, callBack);
		if(assObj != null && assObj is TextAsset)
		{
			TextAsset text = assObj as TextAsset;
			return text;
		}
		return null;
	}

	///不管是修改英雄，还是副本卷轴，切换场景的时候都要先清了，不然会crash
	public void reset(bool IsCleanAll = false)
	{
		loadPathQueue.Clear();
		List<string> unloadList = new List<string> ();
		foreach (string loadName in resPathDict.Keys)
		{
			if(IsCleanAll)
			{
				AssetsLoader.Unload(resPathDict[loadName].loaderName, true);
				unloadList.Add (loadName);
			}else
			{
				if (resPathDict [loadName].loader == null) {
					
					if (resPathDict [loadName].IsHeroAssets ()) {
						loadPathQueue.Add (resPathDict [loadName]);
					} else {
						unloadList.Add (loadName);
					}
				} else {
					if (resPathDict [loadName].IsHeroAssets ()) {
						if(resPathDict [loadName].loader.isLoadComplete)

						{
							if (AssetsLoader.Get (resPathDict [loadName].loader.id) != null) {
								AssetsLoader.Unload (resPathDict [loadName].loader.id, false);
							}
						}
					} else {
						AssetsLoader.Unload(resPathDict[loadName].loaderName, true);
						unloadList.Add (loadName);
					}
				}
			}
		}
		// Removal waits until here because a Dictionary can't be changed while its keys are being
		// enumerated.
		foreach (string remove in unloadList) {
			resPathDict.Remove (remove);
		}
		//加载一个才行
		lastLoadTime = 0;
	}
}

/// <summary>
/// Per-loader record: the loader, its main object, a per-name cache of objects from the bundle,
/// pending completion callbacks and a request count.
/// </summary>
public class AnimationResData
{
	public AssetsLoader loader;
	public UnityEngine.Object mainResource;
	public string loaderName;
	public AniType aniType;
	private int requireCount = 0;
	private List<Action> loadCompCallbackList = new List<Action> ();
	public void require()
	{
		requireCount++;
	}

	public void LoadComp()
	{
		// Callbacks run in the order they were added, and the list is then cleared, so each one
		// fires at most once per load.
		foreach (Action action in loadCompCallbackList) {
			if (action != null) {
				action ();
			} else {
				DaltaVo.LogError ("-------AnimationResData-----loadcomp-----action null-----!!!!!");
			}
		}
		loadCompCallbackList.Clear ();
	}

	public void AddLoadCompCallBack(Action callBack)
	{
		loadCompCallbackList.Add (callBack);
	}

	public void RemoveLoadCallBack(Action callBack)
	{
		loadCompCallbackList.Remove (callBack);
	}

	/// <summary>
	/// These entries survive reset(false): skill effect assets, player hero assets and the item and
	/// function icon loaders.
	/// </summary>
	public bool IsHeroAssets()
	{
		if(SkillManager.instance.SkillEffectAsset.ContainsKey(loaderName))
		{
			return true;
		}
		if(PlayerManager.IsHeroAssets(loaderName))
		{
			return true;
		}
		if(loaderName == ResConfig.FUNCTION_LOADER_NAME || loaderName == ResConfig.ITEM_LOADER_NAME)
		{
			return true;
		}
		return false;
	}

	public Dictionary<string ,UnityEngine.Object> resDict = new Dictionary<string, UnityEngine.Object>();
	/// <summary>
	/// The callback list is set to null rather than emptied, so AddLoadCompCallBack,
	/// RemoveLoadCallBack and LoadComp can't be used on this entry afterwards.
	/// </summary>
	public void Clean()
	{
		resDict.Clear();
		loadCompCallbackList.Clear();
		loadCompCallbackList = null;
		mainResource = null;
		loader = null;
		requireCount = 0;
	}

	public static AnimationResData Create(string assetID, AniType aniType)
	{
		AnimationResData resData = new AnimationResData();
		resData.loaderName = assetID;
		resData.aniType = aniType;
		return resData;
	}

	//两种加载方式，Item和功能图标使用ResourceManager的图集加载,Unity编辑选择资源文件
	//英雄和普通怪物*使用AssetBundle加载，要把图集做成一张大图，制作Assetbundle
	//1.要找对应的*.unity3d文件，在web服务器上找
	//2.要加载里面的对象，tk2dSpriteAnimation
	public enum AniType
	{
		none,
		texture,
		clothes,
		weapon,
		wing,
		ride,
		monster,
		merce,
		npc,
		skill,
	}

	/// <summary>
	/// The lookup goes to the name cache first, then to mainResource when its name matches, then to
	/// the bundle. Whatever the bundle returns is cached, null included; an exception caches
	/// nothing and returns null.
	/// </summary>
	public UnityEngine.Object GetResource(string resName)
	{
		if (resDict.ContainsKey (resName)) {
			return resDict [resName];
		}else if(mainResource != null)
		{
			if (mainResource.name == resName) {
				resDict.Add (resName, mainResource);
				return mainResource;
			} else {
				if (loader != null && loader.bundle != null) {
					UnityEngine.Object assObj = null;
					try
					{
						assObj = loader.GetAsset (resName, typeof(UnityEngine.Object));
						resDict.Add (resName, assObj);
					} catch(Exception e)
					{
						ErrorLogManager.instance.SendErrorLog("AniResManager GetResource: " + e.Message);
					}
					return assObj;
				}
			}
		}
		return null;

	}
	public int RequireCount
	{
		get{
			// Player hero assets report 100 so Update's above-3 check always prefers them; other
			// entries report the number of require calls made on them.
			if (PlayerManager.IsHeroAssets(loaderName)) {
				return 100;
			} else {
				return requireCount;
			}
		}
	}
}
