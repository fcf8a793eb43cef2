/// <summary>
/// What Manager needs of a registered manager: its name, its dispose order and its Dispose.
/// </summary>
public interface ManagerDispose
{
    string GetName();
    void SetDisposeOrder(int order);
    int GetDisposeOrder();
    void Dispose();
}
