/*
 * Marks one threshold: it shows the full sprite once the threshold is reached and prints its
 * value.
 */
using UnityEngine;

public class NewActivityRechargeHole : MonoBehaviour
{
	public UISprite full;
	public UISprite empty;
	public UILabel valueTxt;

	public void Init(int value, bool isFull)
	{
		full.gameObject.SetActive (isFull);
		valueTxt.text = value.ToString();
	}
}
