using UnityEngine;

/// <summary>
/// One entry of a MenuContainer: a title and a click that the entry's subclass handles.
/// </summary>
public class MenuUnit : MonoBehaviour
{
    public UILabel txtTitle;

    void Start()
    {
        UIEventListener.Get(gameObject).onClick = go => _OnClickMenu();
    }

    public void UpdateMenuTitle(string title)
    {
        if (txtTitle != null)
        {
            txtTitle.text = title;
        }
    }

    protected virtual void _OnClickMenu()
    {
    }
}
