/*
 * Each time the panel is enabled, it activates its clone and sends WAREHOUSE_ONENABLE.
 */
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
public class WarehouseViewPanel : Panel
{
    public ClonePrefab nClone;

    void OnEnable()
    {
        nClone.SetActive(true);
        Facade.Instance.SendNotification("WAREHOUSE_ONENABLE");
    }
}
