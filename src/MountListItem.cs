/*
 * One row of the mount-soul list. It shows a soul config's icon and unlock level. When clicked, it
 * pushes that config into the mount panel's train page and sets the button's red-point hint. Init
 * and OnEnable both refresh the visuals, which stay unchanged until curCfg holds a config with a
 * nonzero id.
 */
using UnityEngine;

public class MountListItem : MonoBehaviour{
	
	public UIButton btnMount;	
	public UISprite spMountView ;
	public UILabel txtLimit ;
	public UISprite spArrow ;
	public Config.Mountsoulcfg curCfg ;//坐骑配置
	// Use this for initialization
	void Start () {
		Pool.GetComponent<UIEventListener> (btnMount).onClick = OnClickedMount ;
	}
	
	void OnClickedMount(GameObject obj){
		ShowMountInfo();
		btnMount.GetComponent<UIToggle> ().value = true ;
	}

	public void ShowMountInfo(bool showSelect = false){
		if(showSelect == true){
			btnMount.GetComponent<UIToggle> ().value = true ;
		}
		if(curCfg != null){
			Panel panel = ManagerTemplate<UIManager>.instance.getPanel ("UI/Prefab/Mount/MountPanel") ;
			if(panel != null){
				if(panel.HasPart<TrainPageView>())
				{
					panel.UpdatePart<TrainPageView> (TrainPageView.UpdateType.RefreshClick , curCfg) ; //刷新显示界面
					// Hint status is 1 when the manager reports a red point for this soul and 2
					// otherwise. This runs only while the train page part exists.
					if(ManagerTemplate<MountManager>.instance.MountSoulHasRed(curCfg))
					{
						btnMount.hint.status = 1;
					}
					else
					{
						btnMount.hint.status = 2;
					}
				}
			}
		}
	}
		
	public void Init(Config.Mountsoulcfg cfg)
	{
		curCfg = cfg ;
		UpdateView ();
	}
	
	void OnEnable()
	{
		UpdateView ();
	}
	
	void UpdateView()
	{
		//如果坐骑是有效数据
		if(curCfg != null && curCfg.id != 0){
			// Trained data present means the soul is unlocked, giving an empty white label over a
			// white icon. Otherwise the label shows the unlock level in gray over a black icon;
			// for example, openLv 30 gives "30级开启".
			txtLimit.text = ManagerTemplate<MountManager>.instance.getMountTrainSoulData(curCfg.id) != null ? string.Empty :curCfg.openLv.ToString() + "级开启" ;
			txtLimit.color = ManagerTemplate<MountManager>.instance.getMountTrainSoulData(curCfg.id) != null ? Color.white : Color.gray ;
			spMountView.color = ManagerTemplate<MountManager>.instance.getMountTrainSoulData(curCfg.id) != null ? Color.white : Color.black ;
			spMountView.spriteName = ManagerTemplate<MountManager>.instance.GetMountCfg (curCfg.id).mountShowIco;
		}
	}

	public void hideArrow()
	{
		spArrow.gameObject.SetActive (false) ;
	}
}
