using UnityEngine;

/// <summary>
/// One career and sex to choose on the character creation page; a click or a swipe selects it.
/// </summary>
public class CreateCharUnit : MonoBehaviour
{
    public enum Career
    {
        Warrior,
        Magician,
        Taoist,
    }

    public enum Sex
    {
        Male,
        Female,
    }

    public Career career;
    public Sex sex;

    void Awake()
    {
        Pool.GetComponent<UIEventListener>(gameObject).onClick = OnClickUnit;
    }

    public void SwipeSelectChar()
    {
        for (Transform t = transform.parent; t != null; t = t.parent)
        {
            PageCreateChar page = t.GetComponent<PageCreateChar>();
            if (page != null)
            {
                page.SelectNewChar(this);
                return;
            }
        }
    }

    void OnClickUnit(GameObject go)
    {
        SwipeSelectChar();
    }
}
