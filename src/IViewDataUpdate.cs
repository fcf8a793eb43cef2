/// <summary>
/// A view whose mediator hands it new data; UpdateData answers whether the view took it.
/// </summary>
public interface IViewDataUpdate
{
    bool UpdateData(params object[] args);
}
