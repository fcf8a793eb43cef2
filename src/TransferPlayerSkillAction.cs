/*
 * One-shot tick object that snaps an entity to a grid cell. On its first Update it unregisters
 * itself and finds the avatar by id and type. It cancels any current move and navigation request,
 * sets both grid positions, and places the avatar view at that cell's centre. Nothing happens if
 * the avatar is not found.
 */
using UnityEngine;
using PrireLin.Interfaces;
using PrireLin;


public class TransferPlayerSkillAction : ITickObject
{

    private long playerID;
    private int playerType;
    private int posX;
    private int posY;


	public TransferPlayerSkillAction(long id,int type,int tx,int ty)
	{
        playerID = id;
        playerType = type;
        posX = tx;
        posY = ty;
	}

    public void Update()
    {

        // Unregistering first means the teleport runs on a single tick only, even when the avatar
        // is missing.
        ZALMERIOBaseEngine.RemoveTickObject(this);


        MapAvatarData mAvatarData = MapSceneManager.instance.getAvatarData(playerID, (PlayerData.PlayerType)playerType);

        if (null!=mAvatarData)
        {

            PlayerMoveController controller = mAvatarData.PlayerView.GetComponent<PlayerMoveController>();
            if (controller != null)
            {
                controller.CancelCurMove();
            }

            NavigationAgentComponent navagent = mAvatarData.PlayerView.GetComponent<NavigationAgentComponent>();

            if (navagent != null)
            {
                navagent.CancelActiveRequest();
            }

            // The chained assignment sets curGridPos first, then toGridPos to the same cell. For
            // non-local entities, the toGridPos setter calls MoveToGrid toward the cell they now
            // occupy.
            mAvatarData.PlayerVO.toGridPos = mAvatarData.PlayerVO.curGridPos = new Vector2(posX, posY);

            mAvatarData.AvatarView.transform.position = MapSceneManager.PathGrid.GetCellCenter(posX, posY);

            // Cancels a second time, because the toGridPos assignment above can start a new move
            // through MoveToGrid.
            if (controller != null)
            {
                controller.CancelCurMove();
            }
        }
    }
}
