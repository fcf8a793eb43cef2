/*
 * Shows the active mark, the disabled mark, or neither; SetActive and SetDisable each show one and
 * hide the other, and SetDefault hides both.
 */
using UnityEngine;

public class ActivityStauts : MonoBehaviour
{
    public GameObject MarkActive;
    public GameObject MarkDisable;

    public void SetDisable()
    {
        MarkDisable.SetActive(true);
        MarkActive.SetActive(false);
    }

    public void SetActive()
    {
        MarkDisable.SetActive(false);
        MarkActive.SetActive(true);
    }

    public void SetDefault()
    {
        MarkDisable.SetActive(false);
        MarkActive.SetActive(false);
    }
}
