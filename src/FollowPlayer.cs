/*
 * A component that walks the pet toward the hero's current grid cell and removes itself once
 * following is no longer needed. Before a move starts, any of three cases ends the follow: there
 * is no pet, the pet is already headed to the hero's cell, or the pet is within 3 cells.
 * Otherwise, unless the pet is attacking, Move issues one navigation request. After that, the
 * follow ends when the pet comes within 3 cells of its target. OnDestroy cancels any pending
 * navigation request.
 */
using UnityEngine;
using PrireLin.Managers;

public class FollowPlayer : MonoBehaviour
{
    private bool IsMoving = false;
    private Vector2 MoveToPos;

    void Update()
    {
        if (!IsMoving)
        {
            if (PetManager.instance.petAvatarData == null)
            {
                Destroy();
                return;
            }
            Vector2 playerCurrentPos = PlayerManager.heroVO.curGridPos;

            if (PetManager.instance.petAvatarData.PlayerVO.toGridPos.Equals(playerCurrentPos))
            {
                Destroy();
                return;
            }

            // The distance is truncated to int, so 3.9 cells counts as 3 and ends the follow.
            int distance = (int)Vector2.Distance(PetManager.instance.petAvatarData.PlayerVO.curGridPos, playerCurrentPos);
            if (distance <= 3)
            {
                PetManager.instance.petAvatarData.PlayerView.GetComponent<NavigationAgentComponent>().CancelActiveRequest();
                Destroy();
                return;
            }
            if (!PetManager.instance.petAvatarData.PlayerView.IsAttacking())
            {
                Move(playerCurrentPos);
            }
        }
        else
        {
            if (PetManager.instance.petAvatarData != null)
            {
                int distance = (int)Vector2.Distance(PetManager.instance.petAvatarData.PlayerVO.curGridPos, MoveToPos);
                //也许玩家又开始走路了，停止追随
                if (distance <= 3)
                {
                    PetManager.instance.petAvatarData.PlayerView.GetComponent<NavigationAgentComponent>().CancelActiveRequest();
                    Destroy();
                    return;
                }

                if (MoveToPos == PetManager.instance.petAvatarData.PlayerVO.curGridPos)
                {
                    Destroy();
                }
            }
            else
            {
                Destroy();
            }
        }
    }

    private void Move(Vector2 playerCurrentPos)
    {
        if (!IsMoving)
        {
            // IsMoving is set before the request, so later Update calls take the monitoring branch
            // instead of issuing new moves.
            IsMoving = true;
            MoveToPos = GetNextMovePos(playerCurrentPos);
            PetManager.instance.petAvatarData.PlayerVO.toGridPos = MoveToPos;
            PetManager.instance.petAvatarData.PlayerView.GetComponent<NavigationAgentComponent>().CancelActiveRequest();
            PetManager.instance.petAvatarData.PlayerView.GetComponent<NavigationAgentComponent>().MoveToNode(MoveToPos, float.MaxValue);
        }
    }

    public static Vector2 GetNextMovePos(Vector2 playerCurrentPos)
    {
        // Returns the hero's cell unchanged, so the pet targets the hero's exact cell.
        return playerCurrentPos;
    }

    void OnDestroy()
    {
        if (PetManager.instance.petAvatarData != null)
        {
            PetManager.instance.petAvatarData.PlayerView.GetComponent<NavigationAgentComponent>().CancelActiveRequest();
        }
    }

    private void Destroy()
    {
        // Destroy(this) removes only this component, not its GameObject, which also triggers
        // OnDestroy.
        Destroy(this);
    }
}
