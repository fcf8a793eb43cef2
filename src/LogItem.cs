/*
 * Shows one log line and shades even-indexed rows to stripe the list.
 */
using UnityEngine;
using PrireLin.Managers;

public class LogItem : MonoBehaviour {

	public UILabel TxtLog;
	public GameObject SpShadow;

	public void SetData(int index,string content)
	{
		SpShadow.gameObject.SetActive(index%2==0);
		TxtLog.text=content;
	}
}
