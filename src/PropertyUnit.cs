using UnityEngine;

/// <summary>
/// One row of a property list: the title and the value, and for a comparison the up/down icon and
/// the compared value.
/// </summary>
public class PropertyUnit : MonoBehaviour
{
    public UILabel txtTitle;
    public UILabel txtValue;
    public UISprite spCompare;
    public UILabel txtCompareValue;

    public void SetPropertyDirectly(string title, string value)
    {
        SetCompreProperty(title, value, string.Empty, string.Empty);
    }

    /// <summary>
    /// An empty icon hides the compare icon; an empty compared value leaves its label empty.
    /// </summary>
    public void SetCompreProperty(string title, string value, string icon, string comparevalue)
    {
        if (txtTitle != null)
        {
            txtTitle.text = title;
        }
        if (txtValue != null)
        {
            txtValue.text = value;
        }
        if (spCompare != null)
        {
            spCompare.gameObject.SetActive(!string.IsNullOrEmpty(icon));
            spCompare.spriteName = icon;
        }
        if (txtCompareValue != null)
        {
            txtCompareValue.text = comparevalue;
        }
    }
}
