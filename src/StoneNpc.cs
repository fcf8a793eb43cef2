/*
 * Shows a flag-backed collectable on the map and takes part in depth sorting through IMapDepth.
 * UpdateInfo must run first, because getID and getCollect read flagData.
 */
using NetProtocol;
using UnityEngine;

public class StoneNpc : MonoBehaviour,IMapDepth
{
    public UILabel txtName;
    public UILabel txtOwner;
    public tk2dSprite body;

    private FlagInfo flagData;
    public long getID()
    {
        return this.flagData.flag_id;
    }

    public Config.Collect getCollect()
    {
        return CrossServiceBattleManager.instance.GetCollect(this.flagData.flag_cfg_id);
    }

    // Use this for initialization
    void Start () {
	    
    }

    public DepthData setDepth(DepthData data)
    {
        // Only z changes. It is taken from the shared DepthData counter, and the same object is
        // handed back for the next item in the sort.
        this.body.gameObject.transform.position = new Vector3(this.body.gameObject.transform.position.x, this.body.gameObject.transform.position.y, data.AddPosz());
        return data;
    }

    public Transform getTransform()
    {
        return this.body.gameObject.transform;
    }

    public GameObject parentObj()
    {
        return this.gameObject;
    }

    public void UpdateInfo(FlagInfo mapitem)
    {
        this.flagData = mapitem;
        Config.Collect item = CrossServiceBattleManager.instance.GetCollect(mapitem.flag_cfg_id);
        // The animation prefab path is built from the collect config id.
        UnityEngine.Object v = Pool.GetPrefab("Animation/bignpc/s_" + item.id + "_animation");
        tk2dSpriteAnimator animator = this.body.gameObject.GetComponent<tk2dSpriteAnimator>();
        // When no such prefab exists, the animator keeps whatever library it already had.
        if (v != null)
        {
            animator.Library = (v as GameObject).GetComponent<tk2dSpriteAnimation>();
            animator.Play();
        }
        // Both labels are always emptied, whatever the flag data holds.
        this.txtOwner.text = string.Empty;
        this.txtName.text = string.Empty;
    }
}
