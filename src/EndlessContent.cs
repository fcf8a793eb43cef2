/*
 * Holds inspector references to a content tween player and label.
 */
using UnityEngine;

public class EndlessContent : MonoBehaviour {

    public UIPlayTween twcontent;
    public UILabel txtContent;

}
