/*
 * On start, wires the close button to close this panel through the UI manager and activates
 * nClone.
 */
using UnityEngine;

public class WingActPanel : Panel {

	public ClonePrefab nClone;

	public UIButton nClosebt;

	// Use this for initialization
	void Start () {

		Pool.GetComponent<UIEventListener>(nClosebt).onClick = ClosePanel;
		nClone.SetActive (true);
	}

	//关闭界面
	void ClosePanel(GameObject go)
	{
		ManagerTemplate<UIManager>.instance.CloseUIPanel (this);
	}
}
