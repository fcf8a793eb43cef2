/*
 * Labels a map transfer point with its destination scene name, and shows the label only while this
 * object is visible to a camera.
 */
using UnityEngine;

/// <summary>
/// 传送点
/// </summary>
public class MapTransferView : MonoBehaviour
{
	public UILabel TxtToMapName;
	
	public void SetData(int transferID)
	{
		TxtToMapName.text = ManagerTemplate<MapSceneManager>.instance.getMapTransformInfo(transferID).sceneName;
	}
	void OnBecameVisible() {
		TxtToMapName.gameObject.SetActive(true);
	}   

	void OnBecameInvisible() {
		TxtToMapName.gameObject.SetActive(false);
	}   
}
