/*
 * Threshold marker on the progress bar: shows its value and the full sprite once reached.
 */
using UnityEngine;

public class ActivityRechargeHole : MonoBehaviour
{
    public UISprite full;
    public UISprite empty;
    public UILabel valueTxt;
    public void Init(int value, bool isFull)
    {
        full.gameObject.SetActive(isFull);
        valueTxt.text = value.ToString();
    }
}
