/// <summary>
/// A red point shown on a button: RedPointNode sets its status (RedPointStatus.SHOW or HIDE) and
/// its count.
/// </summary>
public interface IRedPointView
{
    int status { get; set; }

    void SetHintNum(int num);
}
