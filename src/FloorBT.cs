using UnityEngine;

public class FloorBT : MonoBehaviour
{

    /// <summary>
    /// 按钮的id
    /// </summary>
    public int btId;

    /// <summary>
    /// 父类
    /// </summary>
    public FloorPanel parentPanel;

    /// <summary>
    /// 按钮上的文本标签
    /// </summary>
    public UILabel Lable;

    public UISprite DengSprite;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 设置按钮id
    /// </summary>
    /// <param name="id">按钮id</param>
    public void setId(int id)
    {
        // The label shows every fifth floor: id 0 gives "5层", id 3 gives "20层".
        btId = id;
        if (Lable != null)
            Lable.text = (btId * 5 + 5).ToString() + "层";
    }

    public void setSprintName(string name)
    {
        DengSprite.spriteName = name;
    }

    void OnClick()
    {
        parentPanel.ClickFloorBT(btId);
    }

}
