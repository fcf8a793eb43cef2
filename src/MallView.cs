/// <summary>
/// 商城
/// </summary>
public class MallView : UnityEngine.MonoBehaviour {

}
