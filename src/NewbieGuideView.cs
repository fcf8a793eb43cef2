using UnityEngine;

public class NewbieGuideView : MonoBehaviour {
}
