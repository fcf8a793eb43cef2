/*
 * Keeps a title label's gradient matching whether a button is enabled. The gradient is set once at
 * Start; after that, each frame compares the cached state and writes the label only when the state
 * changes.
 */
using UnityEngine;

public class UIButtonChecker : MonoBehaviour {
  
    public UIButton btnCheck;
    
    public UILabel txtButtonTitle;
 
    bool mButtonStatus;

  
    void Start() {
        mButtonStatus = btnCheck.isEnabled;
        // The title label is optional; without it, only the cached state is tracked.
        if (txtButtonTitle != null)
        {
            if (mButtonStatus)
            {
                txtButtonTitle.applyGradient = true;
            }
            else
            {
                txtButtonTitle.applyGradient = false;
            }
        }
    }

    void Update()
    {
        if (mButtonStatus != btnCheck.isEnabled)
        {
            mButtonStatus = btnCheck.isEnabled;
            if (txtButtonTitle != null)
            {
                if (mButtonStatus)
                {
                    txtButtonTitle.applyGradient = true;
                }
                else
                {
                    txtButtonTitle.applyGradient = false;
                }
            }
        }
    }
}
