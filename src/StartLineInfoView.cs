/// <summary>
/// Popup that plays its first TweenScale each time it is enabled, then its second when the first
/// finishes, through the callback that Start adds. The confirm button only deactivates the popup's
/// GameObject.
/// </summary>
public class StartLineInfoView : UnityEngine.MonoBehaviour {

    public UIButton nConfirmBt;
	public UILabel nInfotext;
	// Use this for initialization
	private void OnEnable()
    {
        StartTween();
    }
	void Start () {
		Pool.GetComponent<UIEventListener>(nConfirmBt).onClick = OnClosePanel;
        GetComponents<TweenScale>()[0].AddOnFinished(new EventDelegate.Callback(ScaleController));
    }
	
	private void OnClosePanel(UnityEngine.GameObject go)
    {
		this.gameObject.SetActive(false);
	}

    private void StartTween()
    {
        GetComponents<TweenScale>()[0].ResetToBeginning();
        GetComponents<TweenScale>()[0].Play(true);
    }
    public void ScaleController()
    {
        GetComponents<TweenScale>()[1].ResetToBeginning();
        GetComponents<TweenScale>()[1].Play(true);
    }
}
