/// <summary>
/// Display row for one wing attribute: text key, text value, and numbers used when comparing.
/// </summary>
public class WingAttribute
{
    public string key;
    public string value;
    public float comparevalue;
    public bool isCompareTwoValue;
    public float compare1;
    public float compare2;
}
