/*
 * Shows an NPC's name in green and, when the entity's nickName is non-empty, a blue title label
 * above it, both created by the factory and recycled to Pool by ResetHeader. InitHeader reads the
 * display name from NPC config once, so UpdatePlayerName only places the labels and refreshes
 * their text. Blood, title and color updates do nothing here.
 */
using UnityEngine;
using PrireLin.Managers;
using Config;

public class NPCHeader : MonoBehaviour, IAvatarHeader
{
    public UILabel TxtPlayerName;
    public UILabel TxtNpcTitle; //NPC称号
    public PlayerVO playerVO;
    /// <summary>
    /// Read from config in InitHeader, which must run before UpdatePlayerName.
    /// </summary>
    private string strNpcName;
    private Vector3 specialNamePos = Vector3.zero;
    private Vector3 specialTitlePos = Vector3.zero;

    public void InitHeader(PlayerVO data)
    {
        playerVO = data;
        strNpcName = ManagerTemplate<NpcManager>.instance.getNpcData(data.ResConfigID).npcName;
        UpdatePlayerName(string.Empty);
    }

    public void UpdatePlayerName(string suffix)
    {
        if (TxtPlayerName == null)
        {
            TxtPlayerName = PlayerViewFactory.CreatePlayerName(base.transform);
            TxtPlayerName.fontSize = 20;
            TxtPlayerName.color = ColorUtil.Create(0, 255, 0);
            // The alternate position is 35 below the factory's default position, captured before
            // the move below.
            specialNamePos = TxtPlayerName.transform.localPosition + Vector3.down * 35;
        }
        // Runs on every call; the 40-unit lift further down is applied only in the call that
        // creates the title label.
        TxtPlayerName.transform.localPosition = new Vector3(2, 40, 1);

        //判断是否需要NPC称号
        if (!string.IsNullOrEmpty(playerVO.nickName) && TxtNpcTitle == null)
        {
            TxtNpcTitle = PlayerViewFactory.CreatePlayerName(base.transform);
            TxtNpcTitle.fontSize = 20;
            TxtNpcTitle.color = ColorUtil.Create(0, 144, 255);

            // The title sits 55 above the factory default, and its alternate position is 35 below
            // that.
            TxtNpcTitle.transform.localPosition += Vector3.up * 55;
            TxtPlayerName.transform.localPosition += Vector3.up * 40;
            specialTitlePos = TxtNpcTitle.transform.localPosition + Vector3.down * 35;
        }
        // For this config ID both labels move to the alternate positions captured when they were
        // created, replacing the positions set above.
        if (playerVO.ResConfigID == 10017)
        {
            if (TxtPlayerName != null)
            {
                TxtPlayerName.transform.localPosition = specialNamePos;
            }
            if (TxtNpcTitle != null)
            {
                TxtNpcTitle.transform.localPosition = specialTitlePos;
            }
        }

        TxtPlayerName.text = strNpcName;
        if (TxtNpcTitle != null)
        {
            // The title shows nickName, while the name label shows the config name.
            TxtNpcTitle.text = playerVO.nickName;
        }

    }

    public void UpdateTitleHeader()
    {

    }

    public void UpdateBlood()
    {

    }

    public void ResetHeader()
    {
        if (TxtPlayerName != null)
        {
            Pool.Recycle(TxtPlayerName.gameObject);
        }

        if (TxtNpcTitle != null)
        {
            Pool.Recycle(TxtNpcTitle.gameObject);
        }

        TxtPlayerName = null;
        TxtNpcTitle = null;
    }

    public void SetColor(Color color)
    {

    }
}
