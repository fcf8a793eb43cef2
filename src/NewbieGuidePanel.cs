/*
 * Overlay that steps the player through the newbie guide. gotoNextGuid picks a step by name, or
 * the next one when the name is empty, and PlayMask places Maskone, TouXiang and nKuangObject over
 * the target, shows the step's text and finally calls setEx(true). TouchButton advances on taps
 * for guideType 0 steps, and setPlane closes the panel when the watched panel hides or the map
 * changes. Opening disables the joystick and sets nIsShow; closing undoes both.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NetProtocol;
using PrireLin.Managers;
public class NewbieGuidePanel : Panel  {
	public GameObject Maskone;
	public UILabel DecText;
	private Config.NewbieGuide mCurNewGuideData;
	public GameObject TouXiang;
	private GameObject mObject;
	private GameObject mTouPos;
	public GameObject firstPlane;
	public GameObject mianPlane;
	public GameObject nMask;
	private string starNewGuide = "StarNewGuide";
	private float BeiShu = 1;
	private string mCurName;
	public GameObject[] ObjMask = new GameObject[4];
	public UISprite nKuangObject;

	/// <summary>
	/// true shows mianPlane, TouXiang, nKuangObject and Maskone and hides nMask; false does the
	/// reverse.
	/// </summary>
	public void setEx(bool isShow){
		mianPlane.SetActive (isShow);
		TouXiang.SetActive (isShow);
		nKuangObject.gameObject.SetActive (isShow);
		Maskone.SetActive (isShow);
		nMask.SetActive (!isShow);
	}
	//------------------------------------入口--------------------------------
	public void ClickFirst(){
		firstPlane.SetActive (false);
		setEx(false);
		TaskManager.me.GuideToCurrentTaskTarget ();
		UIManager.me.CloseUIPanel ("UI/Prefab/NewbieGuide/NewbieGuidePanel");
	}
	//----------------------------------自动退出设置--------------------------
	public void setPlane(GameObject obj){
		// mObject is both the panel watched below and the parent PlayMask moves the pieces under.
		mObject = obj;
		StartCoroutine (isHasShow ());
	}
	IEnumerator  isHasShow(){
		// After one frame, picks the exit rule once: if mObject's panel shows, poll each frame
		// until it hides; otherwise close once getCurMapInfo differs from the map seen now.
		yield return 0;
		if(UIManager.me.isPanelShow(mObject)){
			if(null != mObject){
				while(true){
					if(!UIManager.me.isPanelShow(mObject)){
						UIManager.me.CloseUIPanel("UI/Prefab/NewbieGuide/NewbieGuidePanel");
						break;
					}
					yield return 0;
				}
			}
			
		}else{
			Config.SceneTemplate temp = MapSceneManager.me.getCurMapInfo();
			while(true){
				if(temp != MapSceneManager.me.getCurMapInfo()){
					UIManager.me.CloseUIPanel("UI/Prefab/NewbieGuide/NewbieGuidePanel");
					break;
				}
				yield return 0;
			}
		}
	}
	//--------------------------------------进入时就判断---------------------------
	public void isHave(){

		PlayerNewRecordReq req = new PlayerNewRecordReq();
		req.flag =1;
		req.indexString = this.name;
		ProtocolManager.instance.SendMessage(13080,req);
	}
	//进入下一步
	public void gotoNextGuid(string name ="")
	{
		mCurName = name;

        
		if (name == "HelloWorld") {
			firstPlane.SetActive (true);
			setEx(false);
			nMask.SetActive(false);
		}
		else
        {
			firstPlane.SetActive(false);
			setEx(false);
            Config.NewbieGuide gd;
            // An empty name advances from the step in starNewGuide to its nextGuideName; if that
            // lookup fails, the same step is fetched again below.
            if (name == string.Empty)
            {
                gd = NewbieGuideManager.me.getNewGuideData(starNewGuide);
                if( gd != null)
                {
                    starNewGuide = gd.nextGuideName;
                }
            }
			else
				starNewGuide  = name;
			// No step found: the pieces move back under this panel before it closes, so none stay
			// attached to mObject.
			Config.NewbieGuide g = NewbieGuideManager.me.getNewGuideData(starNewGuide);
			mCurNewGuideData = g;
			if (g != null)
			{	
				ShowMask(g);
			}
			else{
				Maskone.transform.parent = gameObject.transform;
				TouXiang.transform.parent = gameObject.transform;
				nKuangObject.gameObject.transform.parent = gameObject.transform;

                UIManager.me.CloseUIPanel("UI/Prefab/NewbieGuide/NewbieGuidePanel");

            }
		}
	}
	//-------------------------------------------面板初始化父类回调函数

	protected override void _Init()
	{
		UIManager.me.JoyStick.enable = false;
        NewbieGuideManager.me.nIsShow = true;
	}
    public void TouchButton(GameObject te)
    {
		// The HelloWorld intro ignores taps; otherwise only guideType 0 steps advance, and only
		// when the tapped object is not Maskone.
		if (mCurName == "HelloWorld")
			return;

		if (mCurNewGuideData != null && mCurNewGuideData.guideType == 0 && te.name != Maskone.name)
        {
            gotoNextGuid();
        }
    }
	//退出时的父类回调函数
	protected override void _Dispose()
	{
		if(null != UIManager.me.JoyStick)
			UIManager.me.JoyStick.enable = true;
        NewbieGuideManager.me.nIsShow = false;
        UIManager.me.IsHasLevelPanelToShow();
	}

//-----------------------------------处理额外类型-------------------------------------

	Config.ExtraType getExtraType(Config.NewbieGuide guide,string keyName){

		if (guide != null)
		{ 
			for (int i = 0; i < guide.extra.Count; i ++ ) {
				if (guide.extra[i].keyName == keyName) {
					return guide.extra [i];
				}
			}

		}
		return null;
	}

	IEnumerator PlayMask (Config.NewbieGuide guideData)
	{
		setEx(false);

		if (guideData != null) {
			// Without an "abs" extra, the pieces are parented under mObject, so pos and size are
			// read in that panel's local space.
			Config.ExtraType  ets = this.getExtraType (guideData, "abs");
			if (mObject != null && ets == null) {
				Maskone.transform.parent = mObject.transform;
				TouXiang.transform.parent = mObject.transform;
				nKuangObject.gameObject.transform.parent = mObject.transform;
			}


			Maskone.transform.localScale = new Vector3 (guideData.size.x / BeiShu, guideData.size.y / BeiShu, 1.0f);	
			Maskone.transform.localPosition = new Vector3 (guideData.pos.x, guideData.pos.y, Maskone.transform.localPosition.z);	
			

			// TouXiang sits 100 units past the mask edge: size 200x80 gives offsets 200 and 140;
			// guideType 1 zeroes the vertical one.
			float posX = guideData.size.x / 2 + 100;
			float posY = guideData.size.y / 2 + 100;
			if (guideData.guideType == 1) {
				posY = 0;
			}

			// Dir 0 puts TouXiang above, 1 below rotated -180, 2 left rotated 90, 3 right rotated
			// -90; other values keep both offsets, and no Dir means straight above.
			Config.ExtraType et = getExtraType (guideData, "Dir");
			float rot = 0.0f;
			if (et != null) {
				if (et.value == 0) {
					posX = 0;
					rot = 0;
				} else if (et.value == 1) {
					posX = 0;
					posY = -posY;
					rot = -180;
				} else if (et.value == 2) {
					posX = -posX;
					posY = 0;
					rot = 90;
				} else if (et.value == 3) {
					posY = 0;
					rot = -90;
				}
			} else {
				posX = 0;
			}
				TouXiang.transform.localEulerAngles = new Vector3 (0,0,rot); 
				TouXiang.transform.localPosition = new Vector3 (guideData.pos.x + posX, guideData.pos.y + posY, Maskone.transform.localPosition.z);	
			

			if (guideData.dec != "null" && guideData.dec != "none") { 
				DecText.gameObject.SetActive (true);
				DecText.text = guideData.dec;
			} else {
				DecText.text = string.Empty;
				DecText.gameObject.SetActive (false);
			}
			// Moves the pieces back under this panel, keeping their world positions and Maskone's
			// local scale values, so they stay over the target.
			Vector3 tempPos =  Maskone.transform.position;
			Vector3 scale = Maskone.transform.localScale;
			Maskone.transform.parent = base.gameObject.transform;
			nKuangObject.transform.parent = base.gameObject.transform;
			Maskone.transform.position = tempPos;
			Maskone.transform.localScale = scale;
			tempPos =  TouXiang.transform.position;
			TouXiang.transform.parent = base.gameObject.transform;
			TouXiang.transform.position = tempPos;

			nKuangObject.gameObject.transform.position = Maskone.transform.position;
			nKuangObject.gameObject.transform.localScale = Vector3.one;
			nKuangObject.width = guideData.size.x;
			nKuangObject.height = guideData.size.y;

			yield return 0;
			mianPlane.SetActive(true);
			TouXiang.SetActive (true);
			nKuangObject.gameObject.SetActive (true);
			Maskone.SetActive (true);

		  	Config.ExtraType maskEt = getExtraType (guideData, "mask");
			if(maskEt != null){
				// The mask extra is a delay in milliseconds: 1500 keeps nMask up for 1.5 s before
				// setEx(true) hides it.
				yield return new WaitForSeconds(maskEt.value / 1000.0f);
			}
			setEx(true);
		}

	}
	public void ShowMask (Config.NewbieGuide guideData)
	{
		StartCoroutine (PlayMask (guideData));
	}
}
