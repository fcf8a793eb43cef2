/*
 * Builds and maintains a monster's overhead UI: a name label, an HP slider and, for some monster
 * types, an honor-drop badge, all created through PlayerViewFactory and returned to Pool by
 * ResetHeader. InitHeader looks up the monster config and the current map's spawn entry by
 * ResConfigID, sets IsSuperMonster for types 2 and 3, then calls UpdatePlayerName and UpdateBlood.
 * UpdateBlood decides whether the HP bar is shown and, once a bar exists, calls UpdatePlayerName
 * again so the label follows the same rule. ResetHeader clears the flag and all widget references
 * so the component can be initialized again for another entity.
 */
using UnityEngine;
using PrireLin.Managers;
using Config;
using Config.XmlData;

public class MonsterHeader : MonoBehaviour, IAvatarHeader
{
    //怪物名称
    private UILabel TxtPlayerName;
    //怪物荣誉
    private MonsterHonorView monsterHonorView = null;
    //怪物信息
    private MonData monsterData;
    /// <summary>
    /// Spawn entry for this monster on the current map; the honor count is read from it.
    /// </summary>
    private SceneMon sceneMonData;
    private PlayerVO playerVO;
    /// <summary>
    /// Put in front of the nickname by UpdatePlayerName; only the non-super paths set it to empty.
    /// </summary>
    private string monsterNameSuffix = string.Empty;

    private UISlider BarHP;

    public void InitHeader(PlayerVO data)
    {
        playerVO = data;
        monsterData = ManagerTemplate<MonsterManager>.instance.getMonsterData(data.ResConfigID);
        sceneMonData = ManagerTemplate<MapSceneManager>.instance.GetSceneMonsterInfo(data.ResConfigID, MapSceneManager.curMapID);
        if (monsterData != null && sceneMonData != null)
        {
            // Types 2 and 3 keep the name and HP bar visible at any HP, and get the honor badge
            // when the spawn entry has drop honor.
            if (monsterData.type == 2 || monsterData.type == 3)
            {
                IsSuperMonster = true;
                UpdatePlayerName(string.Empty);
                UpdateBlood();

                if (sceneMonData != null && sceneMonData.commonDropHonor != null && sceneMonData.commonDropHonor.Count > 0)
                {
                    if (monsterHonorView == null)
                    {
                        // Created once and kept across InitHeader calls until ResetHeader recycles
                        // it.
                        monsterHonorView = PlayerViewFactory.CreateHonorMonsterInfo(base.transform);
                    }
                    monsterHonorView.HonorView.SetActive(true);
                    // Only the first drop entry's value is shown.
                    monsterHonorView.TxtHonorCount.text = sceneMonData.commonDropHonor[0].value.ToString();
                }
            }
            else
            {
                monsterNameSuffix = string.Empty;
                UpdatePlayerName(string.Empty);
                UpdateBlood();
            }
        }
        else
        {
            monsterNameSuffix = string.Empty;
            UpdatePlayerName(string.Empty);
            UpdateBlood();
        }
    }

    /// <summary>
    /// Set only by InitHeader and cleared only by ResetHeader, so a reused component keeps it until
    /// it is reset.
    /// </summary>
    private bool IsSuperMonster = false;
    public void UpdatePlayerName(string suffix)
    {
        // The label shows for super monsters, the current target, or a damaged living monster; for
        // example 40 of 100 HP shows it, while 100 of 100 hides it unless targeted.
        if (IsSuperMonster || playerVO.playerView.IsShowTargetEffect || (playerVO.curHP > 0 && playerVO.curHP < playerVO.maxHP))
        {
            if (TxtPlayerName == null)
            {
                TxtPlayerName = PlayerViewFactory.CreatePlayerName(base.transform);
            }
            // Raised by a third of the body height plus 7; a bodyHeight of 90 gives a y of 37.
            TxtPlayerName.transform.localPosition = Vector3.zero + Vector3.up * monsterData.bodyHeight / 3.0f + new Vector3(0, 7, 0);
            TxtPlayerName.text = monsterNameSuffix + playerVO.nickName;

            if (!TxtPlayerName.gameObject.activeInHierarchy)
            {
                TxtPlayerName.gameObject.SetActive(true);
            }
        }
        else
        {
            // The label is hidden, not recycled, so the next show reuses it.
            if (TxtPlayerName != null)
            {
                if (TxtPlayerName.gameObject.activeInHierarchy)
                {
                    TxtPlayerName.gameObject.SetActive(false);
                }
            }
        }
    }

    public void UpdateBlood()
    {
        // HP strictly between 0 and max shows the bar, and 0 or full hides it; any other value
        // leaves the bar's state unchanged.
        if (playerVO.curHP > 0 && playerVO.curHP < playerVO.maxHP)
        {
            ShowHPBar(true);
        }
        else if (playerVO.curHP == 0 || playerVO.curHP == playerVO.maxHP)
        {
            ShowHPBar(false);
        }

        // Targeted and super monsters override the HP rule above.
        if (playerVO.playerView.IsShowTargetEffect||IsSuperMonster)
        {
            ShowHPBar(true);
        }

        if (BarHP != null)
        {
            UpdatePlayerName(string.Empty);
        }
        if (BarHP != null && BarHP.gameObject.activeInHierarchy)
        {
            // Fill fraction, for example 30 of 120 HP gives 0.25.
            BarHP.value = (playerVO.curHP * 1.0f) / playerVO.maxHP * 1.0f;
        }
    }

    /// <summary>
    /// The bar is created lazily and only when it is to be shown, so hiding never creates one.
    /// </summary>
    private void ShowHPBar(bool isShow)
    {
        if (BarHP == null)
        {
            if (isShow)
            {
                CreatePlayerHPBar();
            }
        }

        if (BarHP != null && BarHP.gameObject.activeInHierarchy != isShow)
        {
            BarHP.gameObject.SetActive(isShow);
        }
    }

    private void CreatePlayerHPBar()
    {
        BarHP = PlayerViewFactory.CreatePlayerHPBar(playerVO.playerView.transform);
        // Parented to the player view instead of this header; a bodyHeight of 90 puts it at (-20,
        // 55, 0).
        BarHP.transform.localPosition = new Vector3(-20, 10, 0) + Vector3.up * monsterData.bodyHeight / 2.0f;
    }

   
    public void UpdateTitleHeader()
    {
        
    }
    public void ResetHeader()
    {
        IsSuperMonster = false;
        if (BarHP != null)
        {
            // Set back to full before pooling so a reused bar does not start partly empty.
            BarHP.value = 1;
            Pool.Recycle(BarHP.gameObject);
        }
        BarHP = null;
        if (TxtPlayerName != null)
        {
            Pool.Recycle(TxtPlayerName.gameObject);
        }
        TxtPlayerName = null;

        if (monsterHonorView != null)
        {
            Pool.Recycle(monsterHonorView.gameObject);
        }
        monsterHonorView = null;
    }


    public void SetColor(Color color)
    {
        // Black is ignored, so the current tint stays.
        if (color != Color.black)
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
}
