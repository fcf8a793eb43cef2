/*
 * Map chest object that implements IMapDepth, shows the chest's configured icon, and fades itself
 * where the path grid marks it as covered. UpdateChestInfo stores the server record and sets the
 * sprite. checkInCover reads the stored coordinates against MapSceneManager.PathGrid. OpenChest
 * removes the object after a short delay.
 */
using System;
using NetProtocol;
using EasyTouch = HedgehogTeam.EasyTouch.EasyTouch;
using PrireLin.Managers;
using PrireLin.Config;
using Config;

public class MapChestItem : UnityEngine.MonoBehaviour, IMapDepth
{
	public tk2dSprite spIcon;

	public ChestInfo mapChestInfo;
    SceneChestInfo cfgInfo;


    //-------------深度--------------------------
    public DepthData setDepth(DepthData data)
	{
		transform.position = new UnityEngine.Vector3(transform.position.x, transform.position.y, data.AddPosz());
        return data;
	}
    public UnityEngine.Transform getTransform()
    {
        return gameObject.transform;
    }
    public UnityEngine.GameObject parentObj() 
    {
        return this.gameObject;
    }

    //根据寻路阻挡修改半透明
    public void checkInCover()
    {
        
        // Without a path grid, the alpha is left as it is.
        if ( MapSceneManager.PathGrid != null  )
        {
            // The chest's coordinates index the grid.
            var index = MapSceneManager.PathGrid.GetIndex(mapChestInfo.x,mapChestInfo.y);
            if (MapSceneManager.PathGrid.IsNodeCovered(index))
            {
                // Covered nodes get half alpha; uncovered nodes get full alpha again, so repeated
                // calls can switch back and forth.
                this.gameObject.GetComponent<UISprite>().alpha = 0.5f;
            }
            else
            {
                this.gameObject.GetComponent<UISprite>().alpha = 1;
            }
        }
    }

	//----------初始化---------
	public void UpdateChestInfo(ChestInfo mapitem)
	{
        mapChestInfo = mapitem;

        cfgInfo = ManagerTemplate<MapChestManager>.instance.GetChestCfgInfo((int)mapitem.cid);
        // If no config exists for this cid, the sprite keeps whatever it showed before.
        if (cfgInfo != null)
        {
            spIcon.SetSprite(ManagerTemplate<MapItemManager>.instance.ItemCollectionData, cfgInfo.resID);
           
        }

	}
    public void OpenChest()
    {
        // Invoke looks the method up by name, so the string must match OpenDestory exactly. The
        // object is destroyed after 2 seconds.
        Invoke("OpenDestory" , 2);
    }
    //延迟销毁
    private void OpenDestory()
    {
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
