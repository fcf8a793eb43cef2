/*
 * Red-point hint badge: the status setter shows the object only for status 1 and hides it for any
 * other value. Start resets the background sprite and clears the label.
 */
using UnityEngine;

public class ButtonHint : MonoBehaviour, IRedPointView{

    public UILabel txtHint;    
    
	public UISprite spHintBG;

    public int hintnum = 0;

    private int _status = 0;
	
	// Use this for initialization
	void Start () 
    {
        spHintBG.spriteName = "ZJM_AN_9";
        if (txtHint != null)
        {
            txtHint.text = string.Empty;
        }		
	}	

    public void SetHintNum(int num)
    {
		

    }

    public  int status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
            // Unity's null check also treats a destroyed object as null, in which case only a log
            // line is written.
            if (this.gameObject != null)
            {
                if (_status == 1)
                {
                    gameObject.SetActive(true);  					                    	
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
            else
            {
                Debug.Log("姐姐找不到啊，可能报错了");
            }
        }
    }
}
