/*
 * Polls the fight's selected avatar every 0.1 seconds and keeps the target highlight on that
 * avatar's view. It decides whether the TargetInfoView panel is shown, and it remembers the last
 * target's id and view so the highlight swap and panel choice run only when the selection changes.
 */
using UnityEngine;

public class TargetWatcher : MonoBehaviour
{
    public GameObject TargetInfoView;
    private GameObject myPlayer;
    private long lastTargetId = 0;
    private PlayerView lastTargetView = null;
    void Start()
    {
        InvokeRepeating("UpdateTargetView",0.1f,0.1f);
    }

    void UpdateTargetView()
    {
        MapAvatarData sAvatar = ManagerTemplate<FightManager>.instance.selectedAvatar;
		if(sAvatar != null && sAvatar.PlayerView != null)
		{
			PlayerVO avatarData = sAvatar.PlayerVO;
			if(!sAvatar.PlayerView.IsShowTargetEffect){
                sAvatar.PlayerView.ShowTargetEffect(true);
				sAvatar.PlayerView.UpdateBlood();
			}
			// Runs once for each new target: the old view loses its highlight before the new view
			// is recorded.
			if(lastTargetId != avatarData.playerID)
			{
				if(lastTargetView != null){
					lastTargetView.ShowTargetEffect(false);
					lastTargetView.UpdateBlood();
					lastTargetView = null;
				}
				lastTargetId = avatarData.playerID;
				lastTargetView = sAvatar.PlayerView;
				lastTargetView.UpdateBlood();
                if (avatarData.type == PlayerData.PlayerType.Player || avatarData.type == PlayerData.PlayerType.Pet)
                {
                    // Players and pets show the panel unless the current scene id is 5010002. This
                    // branch never hides the panel.
                    if (!TargetInfoView.activeInHierarchy&&ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneId!=5010002)
                        TargetInfoView.SetActive(true);
                }
                else if (avatarData.type == PlayerData.PlayerType.Monster)
                {
                    TargetInfoView.SetActive(ManagerTemplate<MonsterManager>.instance.getMonsterData(avatarData.ResConfigID).type == Config.MonsterType.BOSS);
                }
                else
                {
                    if (TargetInfoView.activeInHierarchy)
                    TargetInfoView.SetActive(false);
                }
			}
		}
		else
		{
			// With no selection the panel hides and lastTargetId returns to 0, so the next
			// selection always counts as new.
			if (TargetInfoView.activeInHierarchy)
				TargetInfoView.SetActive(false);
			if(lastTargetView != null){
				lastTargetView.ShowTargetEffect(false);
				lastTargetView.UpdateBlood();
			}
			lastTargetView = null;
			lastTargetId = 0;
		}
    }
}
