/*
 * Schedules OnUpdateAI every half second, 0.1 seconds after both Start and OnEnable, and OnDisable
 * cancels every pending invoke on this component; the AI tick body is empty. FollowPlayer and Move
 * send the pet toward the tile next to the hero once the truncated distance reaches 3.
 */
using UnityEngine;
using PrireLin.Managers;

public class PetAIController : MonoBehaviour
{
    public PetAIController()
    {

    }

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("OnUpdateAI", 0.1f, 0.5f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        InvokeRepeating("OnUpdateAI", 0.1f, 0.5f);
    }

    void OnDisable()
    {
        CancelInvoke();
    }

    void OnUpdateAI()
    {
        
    }

    private void FollowPlayer(MapAvatarData petAvatarData)
    {

        Vector2 followPos = PlayerManager.heroVO.curGridPos;

        int distance = (int)Vector2.Distance(petAvatarData.PlayerVO.curGridPos, followPos);

        // 如果目标位置是当前位置2个或以上位置的距离才移动
        if (petAvatarData.PlayerVO.toGridPos.Equals(petAvatarData.PlayerVO.curGridPos))
        {
            if (distance >= 3)
            {
                Move(petAvatarData, followPos);
            }
        }
        else
        {
            if (distance >= 3)
            {
                Move(petAvatarData, followPos);
            }
        }
    }

    private void Move(MapAvatarData petAvatarData, Vector2 playerCurrentPos)
    {

        // The goal is the hero's neighbour tile in the hero's InitDIR direction; if the pet is
        // already headed there nothing is sent, otherwise PetManager's pet view navigates there.
        Vector2 nearbyPos = MapSceneManager.PathGrid.GetNeighbor(playerCurrentPos, (PlayerAniConifg.directionStatus)PlayerManager.heroVO.InitDIR);

        if (petAvatarData.PlayerVO.toGridPos.Equals(nearbyPos))
            return;

        petAvatarData.PlayerVO.toGridPos = nearbyPos;
        ManagerTemplate<PetManager>.instance.petAvatarData.PlayerView.GetComponent<NavigationAgentComponent>().MoveToNode(nearbyPos, float.MaxValue);
    }
}
