/*
 * Shows an EquipReplaceResp as a before line and an after line, each built from a property key,
 * its best flag and its value. Confirm only closes the panel. Cancel first sends an
 * EquipReplaceRenewReq for the response's equip_id, but only if SetInfo has stored a response. A
 * null response passed to SetInfo changes nothing.
 */
using UnityEngine;
using Config;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin.Managers;

public class CraftPageRefreshCompleteView : MonoBehaviour {
	public UIButton nConfirmBt;
	public UIButton nCancelBt;

	public UILabel nBeforePropertyLabel;
	public UILabel nLastPropertyLabel;

	private EquipReplaceResp respinfo = null;

	void Start()
	{
		Pool.GetComponent<UIEventListener>(nConfirmBt).onClick = ClickBtConfirm;
		Pool.GetComponent<UIEventListener>(nCancelBt).onClick = ClickBtCancel;
	}

	void ClickBtConfirm(GameObject go)
	{
		gameObject.SetActive(false);
	}

	void ClickBtCancel(GameObject go)
	{
		if(respinfo != null)
		{
			EquipReplaceRenewReq senddata = new EquipReplaceRenewReq();
			senddata.equip = respinfo.equip_id;
			
			Facade.Instance.SendNotification(CraftCommand.NAME,senddata,CraftCommand.CRAFT_REFRESH_CANCEL_REQ);
		}

		gameObject.SetActive(false);
	}

	public void SetInfo(EquipReplaceResp resp)
	{
		if(resp != null)
		{
			respinfo = resp;
			string tmpstr = string.Empty;

			// Key 0 means there was no earlier attribute, so a placeholder is shown instead.
			// Otherwise the key is cast to the enum, its name gets the "p_" prefix and is looked
			// up through OTManager, and the colour from is_best goes in front.
			if(resp.old_attr.key != 0)
			{
				PlayerProperty.IntPropertyUpdateType tmpenum = (PlayerProperty.IntPropertyUpdateType)resp.old_attr.key;
				string tmpchar = tmpenum.ToString().Insert(0,"p_");
				tmpstr += ManagerTemplate<ItemManager>.instance.GetColorRandomProperty(resp.old_attr.is_best)
					+ OTManager.instance.GetOT(tmpchar);
				
				tmpstr += " +" + resp.old_attr.value.ToString();
			}
			else
			{
                tmpstr += "空";
			}
			nBeforePropertyLabel.text = tmpstr;

			string endstr = string.Empty;
			// The new attribute is formatted without the key-0 check used for the old one.
			PlayerProperty.IntPropertyUpdateType tmpinfo = (PlayerProperty.IntPropertyUpdateType)resp.new_attr.key;
			string tmpcharinfo = tmpinfo.ToString().Insert(0,"p_");
			endstr += ManagerTemplate<ItemManager>.instance.GetColorRandomProperty(resp.new_attr.is_best)
				+ OTManager.instance.GetOT(tmpcharinfo);
			
			endstr += " +" + resp.new_attr.value.ToString();

			nLastPropertyLabel.text = endstr;

		}

	}
}
