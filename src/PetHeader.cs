/*
 * Shows a pet's HP slider and nickname label, both created lazily by the factory under this
 * transform and returned to Pool by ResetHeader. InitHeader stores the data and then refreshes the
 * bar and the name; SetColor tints whichever of them exist.
 */
using UnityEngine;
using PrireLin.Managers;
using Config;

public class PetHeader : MonoBehaviour, IAvatarHeader
{
    public UILabel TxtPlayerName;
    public UISprite NPCTitle;
    public GameObject NPCTitleTemplet;
    public PlayerVO playerVO;
    private UISlider BarHP;

    public void InitHeader(PlayerVO data)
    {
        playerVO = data;
        UpdateBlood();
        UpdatePlayerName(string.Empty);
    }

    public void UpdateBlood()
    {
        // The bar is created and shown at every HP, including zero and full.
        if (BarHP == null)
        {
            CreatePlayerHPBar();
        }
        if (BarHP != null && !BarHP.gameObject.activeInHierarchy)
        {
            BarHP.gameObject.SetActive(true);
        }
        // For example, 45 of 60 HP gives 0.75.
        BarHP.value = (playerVO.curHP * 1.0f) / (playerVO.maxHP * 1.0f);
    }

    private void CreatePlayerHPBar()
    {
        BarHP = PlayerViewFactory.CreatePlayerHPBar(base.transform);
    }

    public void UpdatePlayerName(string suffix)
    {
        if (TxtPlayerName == null)
        {
            TxtPlayerName = PlayerViewFactory.CreatePlayerName(base.transform);
            TxtPlayerName.fontSize = 20;
        }

        TxtPlayerName.text = playerVO.nickName;
    }
    public void UpdateTitleHeader()
    {
        //不需要
    }

    public void ResetHeader()
    {
        if (BarHP != null)
        {
            // Set back to full before pooling so a reused bar starts full.
            BarHP.value = 1;
            Pool.Recycle(BarHP.gameObject);
        }
        BarHP = null;

        if (TxtPlayerName != null)
        {
            Pool.Recycle(TxtPlayerName.gameObject);
        }
        TxtPlayerName = null;
    }


    /// <summary>
    /// Any color is applied here, including black.
    /// </summary>
    public void SetColor(Color color)
    {
        if (TxtPlayerName != null)
        {
            TxtPlayerName.color = color;
        }
        if (BarHP != null)
        {
            BarHP.foregroundWidget.color = color;
            BarHP.backgroundWidget.color = color;
        }
    }
}
