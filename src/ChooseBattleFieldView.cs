/*
 * Fills a list of battle-field entries from the cross-server battle config each time the panel is
 * enabled, then plays an opening scale animation. Entry objects are kept in a list and reused
 * across enables. Start hides the template entry and hooks the second TweenScale to the end of the
 * first, so enabling plays both animations in order.
 */
using System.Collections.Generic;

public class ChooseBattleFieldView : UnityEngine.MonoBehaviour {

	public UnityEngine.GameObject nItem;
	private Config.CrossServiceBattleConfigTbl nCSBcfg;
	private List<ChooseBattleFieldItem> ChooseBattleItemList = new List<ChooseBattleFieldItem>();
	private void OnEnable()
	{
		nCSBcfg = ManagerTemplate<CrossServiceBattleManager>.instance.nCSBattleCfg;
		if (nCSBcfg != null) {
            SetInfo ();
            StartTween();
        }
	}

	private void Start()
	{
		nItem.SetActive (false);
        GetComponents<TweenScale>()[0].AddOnFinished(new EventDelegate.Callback(ScaleController));
    }

    private void StartTween()
    {
        GetComponents<TweenScale>()[0].ResetToBeginning();
        GetComponents<TweenScale>()[0].Play(true);
    }
    public void ScaleController()
    {
        GetComponents<TweenScale>()[1].ResetToBeginning();
        GetComponents<TweenScale>()[1].Play(true);
    }

    private void SetInfo()
	{
		int _lv = PlayerManager.me.lv;
		for (int i = 0; i < nCSBcfg.data.Count; i++) {
			Config.CrossServiceBattleConfig info = nCSBcfg.data [i];
			if (info != null) {
				UnityEngine.GameObject _go = null;
				ChooseBattleFieldItem _bf = null;
				// Entries match config rows by index. A row past the pooled count clones the
				// template into the same parent, 172 units lower per index, so row 2 sits at the
				// template's y minus 344.
				if (i >= ChooseBattleItemList.Count) {
					UnityEngine.Vector3 _vector3 = nItem.transform.localPosition;
					_vector3.y -= (172 * i);
					_go = UnityEngine.Object.Instantiate (nItem) as UnityEngine.GameObject;
					_bf = _go.GetComponent<ChooseBattleFieldItem> ();
					_go.transform.parent = nItem.transform.parent;
					_go.transform.localScale = nItem.transform.localScale;
					_go.transform.localPosition = _vector3;
					ChooseBattleItemList.Add (_bf);
				} else {
					_go = ChooseBattleItemList [i].gameObject;
					_bf = ChooseBattleItemList [i];
				}
				_go.SetActive (true);
                // The button is enabled only when the player's level lies in baseLv..topLv, with
                // both ends included.
                if (_lv >= info.needLv.baseLv && _lv <= info.needLv.topLv){
                    _go.GetComponentInChildren<UIButton>().isEnabled = true;
                }else{
                    _go.GetComponentInChildren<UIButton>().isEnabled = false;
                }
				_bf.SetInfo (info);
			}
		}
	}

}
