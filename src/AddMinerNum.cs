using UnityEngine;

/// <summary>
/// A count chooser: minus, plus and max buttons around the count, kept within 1..max (0 when max is
/// 0); each change by its buttons calls OnProvideNumUpdate (its callers set the count's effects themselves).
/// </summary>
public class AddMinerNum : MonoBehaviour
{
    public UIButton btnSub;
    public UIButton btnAdd;
    public UIButton btnMax;
    public UILabel txtNum;

    public UIEventListener.VoidDelegate OnProvideNumUpdate;

    private int _maxNum;
    private int _finalNum;

    public int FinalNum
    {
        get { return _finalNum; }
    }

    void Start()
    {
        if (btnSub != null)
        {
            UIEventListener.Get(btnSub.gameObject).onClick = go => SetNum(_finalNum - 1);
        }
        if (btnAdd != null)
        {
            UIEventListener.Get(btnAdd.gameObject).onClick = go => SetNum(_finalNum + 1);
        }
        if (btnMax != null)
        {
            UIEventListener.Get(btnMax.gameObject).onClick = go => SetNum(_maxNum);
        }
    }

    public void InitAddMinerNum(int maxNum, int num)
    {
        _maxNum = maxNum;
        _finalNum = _maxNum <= 0 ? 0 : Mathf.Clamp(num, 1, _maxNum);
        if (txtNum != null)
        {
            txtNum.text = _finalNum.ToString();
        }
    }

    /// <summary>
    /// Back to nothing to choose: max and count 0.
    /// </summary>
    public void ResetAddMinerNum()
    {
        InitAddMinerNum(0, 0);
    }

    private void SetNum(int num)
    {
        num = _maxNum <= 0 ? 0 : Mathf.Clamp(num, 1, _maxNum);
        if (num == _finalNum)
        {
            return;
        }
        _finalNum = num;
        if (txtNum != null)
        {
            txtNum.text = num.ToString();
        }
        if (OnProvideNumUpdate != null)
        {
            OnProvideNumUpdate(gameObject);
        }
    }
}
