/*
 * Fades the player while it overlaps objects tagged Cover. For the local player, it also requests
 * a position transfer once it enters a TransformPosition trigger. Start needs PlayerView and
 * PlayerVO on the same object.
 */
using PureMVC.Patterns;
using UnityEngine;

public class PlayerInCoverChecker : MonoBehaviour
{
    private PlayerView playerView;
    /// <summary>
    /// The enter and exit counts are compared instead of kept as one depth: alpha goes to 0.5 when
    /// enters exceed exits and back to 1 when they are equal.
    /// </summary>
    private int inCoverCount;
    private int outCoverCount;
    private bool hasTransfered = false;
    private long playerId;

    void Start()
    {
        playerView = gameObject.GetComponent<PlayerView>();
        playerId = gameObject.GetComponent<PlayerVO>().playerID;
        playerView.setAlpha(1f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
		// After a transfer request, every later enter is ignored, while exits are still counted.
		if (hasTransfered)
			return;

        if (other.CompareTag("Cover"))
        {
            inCoverCount++;
            if(inCoverCount> outCoverCount)
            {
                playerView.setAlpha(0.5f);
            }
        }
		if (other.CompareTag("TransformPosition")&& playerId == PlayerManager.me.id) {
			hasTransfered = true;
			var pathGridParent = GameObject.Find ("PathGridWithObstacles");
			PathGridComponent pathGridComponent = pathGridParent.GetComponent<PathGridComponent> ();
			// The trigger's position is converted to a path-grid node, which is sent as the
			// notification body with type POINT_TRANSFER_REQ.
			var point = pathGridComponent.PathGrid.GetNode(other.transform.position);
			Facade.Instance.SendNotification (TownCommand.NAME, point,"POINT_TRANSFER_REQ");
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Cover"))
        {
            outCoverCount++;
            if (inCoverCount == outCoverCount)
            {
                playerView.setAlpha(1f);
            }
        }
    }
}
