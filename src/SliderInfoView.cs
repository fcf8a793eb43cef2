/*
 * Label that follows a slider's thumb and shows its value mapped onto startValue to endValue,
 * followed by perInfo. A value change shows and moves the label, and Update hides it again after
 * 30 updates without a change. If Start finds no UISlider on the parent, changes only show the
 * label.
 */
using UnityEngine;

public class SliderInfoView : MonoBehaviour
{
	public UILabel txtInfo;
	private float SliderWidth ;
	private UISlider Slider ;

	private int Index;  

	public int startValue;
	public int endValue= 100;
	public string perInfo = "%";

	// Use this for initialization
	void Start () 
	{
		SliderWidth = gameObject.transform.parent.GetComponent<BoxCollider>().size.x;
		Slider = gameObject.transform.parent.GetComponent<UISlider>();
	}
	void Update()
	{
		// Index counts down once per Update, and reaching zero hides the label.
		if(Index--<=0)
		{
			active = false;
		}
	}
	public void OnSliderValueChange()
	{
		active = true;
		if(Slider != null)
		{
			UpdatePosition();
		}
	}
	private void UpdatePosition()
	{
		Index = 30;
		// A value of 0.5 with the range 0 to 100 shows "50%". The int cast truncates, so 0.999
		// shows "99%".
		txtInfo.text=(((int)(startValue+Slider.value* (endValue-startValue)))).ToString()+perInfo;
		// y is kept, and x becomes the thumb's x minus 32, since Vector3.left times (32 - x)
		// equals x - 32.
		this.transform.localPosition = (Vector3.up * this.transform.localPosition.y) + Vector3.left * (-Slider.thumb.localPosition.x+32) ;
	}
	private void OnDisable()
	{
		// When the object is enabled again, the first Update hides the label unless a value change
		// has reset the counter.
		Index = -1;
	}
}
