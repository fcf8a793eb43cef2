/*
 * Keeps a fight mark visible for five seconds after each enable, then hides itself and tells its
 * PlayerView to clear the mark.
 */
using UnityEngine;

public class PlayerFightMarkView : MonoBehaviour
{
    private float countTime;
    public PlayerView playerView;

    void Update()
    {
        countTime -= Time.deltaTime;
        if (countTime <= 0)
        {
            gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        countTime = 5;
    }

    void OnDisable()
    {
        countTime = 0;
        if (playerView)
        {
            playerView.ShowFightMark(false);
        }
    }
}
