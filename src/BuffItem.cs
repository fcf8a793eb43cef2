/*
 * Map object that holds one surface buffer record from the server and implements IMapDepth, so the
 * map's depth sorting can place it. setData stores the record and buffData reads it back.
 */
using NetProtocol;
using EasyTouch = HedgehogTeam.EasyTouch.EasyTouch;
using UnityEngine;
using PrireLin.Managers;
using PrireLin.Config;

public class BuffItem : MonoBehaviour, IMapDepth
{
	void Start()
	{
	}

	public Transform getTransform()
	{
		return gameObject.transform;
	}

    public GameObject parentObj()
    {
        return this.gameObject;
    }

	public DepthData setDepth(DepthData data)
	{
		transform.position = new Vector3(transform.position.x, transform.position.y, data.AddPosz());
		// Returns the same DepthData it was given, after one AddPosz call has advanced it for this
		// object.
		return data;
	}


    private NetProtocol.MapSurfaceBufferResp itemData;
	//----------初始化---------
	public void setData(NetProtocol.MapSurfaceBufferResp rs)
	{
		itemData = rs;
	}

    public NetProtocol.MapSurfaceBufferResp buffData
    {
        get
        {
            return itemData;
        }
    }
}
