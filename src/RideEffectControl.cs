/*
 * Number pop-up effect: SetInfo picks the digit sprite for x and, when y is positive, a second
 * pair of sprites, then sizes the tweens by count. PlayBack runs the closing tweens after 0.2
 * seconds, and Endz destroys the object.
 */
using UnityEngine;

public class RideEffectControl : MonoBehaviour
{
	public UISprite nNumber_1;
	public UISprite nNumber_2;
	public UISprite nNumber_3;
	public UITable nTable;
	public GameObject nNumberObj;
	public GameObject nNumberParentObj;
	public GameObject nNumberSecParentObj;
	public GameObject nEffect;

	public void SetInfo(int x, int y, int count)
	{
		nEffect.SetActive(true);
		if (x > 0)
		{
			nNumber_1.spriteName = "ride_" + x.ToString();
		}
		Vector3 v3 = nNumberParentObj.transform.localPosition;
		{
			Vector3 vSec = nNumberSecParentObj.transform.localPosition;
			if (y > 0)
			{
				nNumber_2.spriteName = "10";
				nNumber_3.spriteName = "ride_" + y.ToString();
				nNumber_2.gameObject.SetActive(true);
				nNumber_3.gameObject.SetActive(true);
				// With a second number, the two parents move to x 60 and -60.
				v3.x = 60f;
				vSec.x = -60;
				nNumberParentObj.transform.localPosition = v3;
				nNumberSecParentObj.transform.localPosition = vSec;
			}
			else
			{
				nNumber_2.gameObject.SetActive(false);
				nNumber_3.gameObject.SetActive(false);
			}
			// Duration is 1/count held between 0.25 and 0.3: count 2 gives 0.3, 4 gives 0.25 and
			// 10 gives 0.25; count 0 gives infinity, which is capped to 0.3.
			float tt = 1f / count;
			tt = tt > 0.25f ? (1f/ count) : 0.25f;
			tt = tt > 0.3f ? 0.3f : tt; 
			nNumberObj.GetComponent<TweenPosition>().duration = tt;
			nNumberObj.GetComponents<TweenAlpha>()[0].duration = tt;
			nTable.Reposition();
		}
	}

	public void PlayBack() 
	{
		Invoke ("PlayTweens" ,0.2f);
	}

	void PlayTweens()
	{
		// Plays the second TweenAlpha on nNumberObj; the first was timed in SetInfo.
		nNumberObj.GetComponents<TweenAlpha>()[1].Play();
		nNumberParentObj.GetComponent<TweenScale>().Play();
	}

	public void Endz()
	{
		Destroy(this.gameObject);
	}
}
