namespace PrireLin.Utils
{
    /// <summary>
    /// The framework's name for the game's log class DaltaVo; its static members are DaltaVo's.
    /// </summary>
    public class DaltaVo : global::DaltaVo
    {
    }
}
