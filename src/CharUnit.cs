/*
 * One selectable role slot: UpdateCharUnit fills and shows it, ClearCharUnit empties and hides it,
 * and a click lights its mark and passes its RoleSnapshot to the nearest PageSelectChar above it.
 */
using UnityEngine;

/// <summary>
/// One role of the role selection page: name and level; a click selects it on the page.
/// </summary>
public class CharUnit : MonoBehaviour
{
    public UILabel txtName;
    public UILabel txtLevel;
    public GameObject selectedMark;

    public NetProtocol.RoleSnapshot roledata;

    void Awake()
    {
        Pool.GetComponent<UIEventListener>(gameObject).onClick = OnClickUnit;
    }

    public void UpdateCharUnit(NetProtocol.RoleSnapshot role)
    {
        roledata = role;
        gameObject.SetActive(true);
        txtName.text = role.user_name;
        txtLevel.text = role.level.ToString();
        selectedMark.SetActive(false);
    }

    public void ClearCharUnit()
    {
        roledata = null;
        txtName.text = string.Empty;
        txtLevel.text = string.Empty;
        selectedMark.SetActive(false);
        gameObject.SetActive(false);
    }

    public void SelectChar()
    {
        // A cleared slot holds no role, so clicks on it change no marks.
        if (roledata == null)
        {
            return;
        }
        PageSelectChar page = FindPage();
        if (page != null)
        {
            // Only this slot's mark stays lit; null entries in the page's list are skipped.
            foreach (CharUnit unit in page.CharUnitList)
            {
                if (unit != null)
                {
                    unit.selectedMark.SetActive(unit == this);
                }
            }
            page.SelectChar(roledata);
        }
    }

    void OnClickUnit(GameObject go)
    {
        SelectChar();
    }

    PageSelectChar FindPage()
    {
        // Starts at the parent, not at this object, and returns the first page found walking up;
        // with none, SelectChar does nothing.
        for (Transform t = transform.parent; t != null; t = t.parent)
        {
            PageSelectChar page = t.GetComponent<PageSelectChar>();
            if (page != null)
            {
                return page;
            }
        }
        return null;
    }
}
