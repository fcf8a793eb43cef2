/*
 * Sets a tip line's text and replays its tween, skipping unassigned references.
 */
using UnityEngine;

public class TipItem : MonoBehaviour
{
	public UILabel message;

    public UIPlayTween playTween;

	public void Render( string msg)
	{
		if(message)
		{	
			message.text = msg;
		}

        if (playTween)
		{
            playTween.Play(true);
		}
	}
}
