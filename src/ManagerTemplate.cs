/// <summary>
/// The game's name for PrireLin.Managers.ManagerTemplate, usable without its namespace.
/// </summary>
public abstract class ManagerTemplate<T> : PrireLin.Managers.ManagerTemplate<T> where T : ManagerTemplate<T>, new()
{
    public static T me { get { return instance; } }
}
