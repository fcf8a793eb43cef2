/*
 * Plays a looping walk sound while the player's animation status is WALK and stops it on IDEL. It
 * reacts only when Update sees the status differ from the value it cached on the previous frame.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {


	//定义一个音效类型
	AudioClip sound;
	//定义一个音效组件saurce
	AudioSource soundSource;
	PlayerAnimationContoller playerAniControl;
	PlayerAniConifg.actionStatus playerStatus;
	// Use this for initialization
	void Start () {
		soundSource = this.gameObject.GetComponent <AudioSource>();
		playerAniControl = this.gameObject.GetComponent<PlayerAnimationContoller>();
		playerStatus = playerAniControl.actionStatus;
	}

	// Update is called once per frame
	void Update () {
		

		if(playerStatus != playerAniControl.actionStatus)
		{
			playerStatus = playerAniControl.actionStatus;
			if(playerStatus == PlayerAniConifg.actionStatus.WALK)
			{
				sound = Resources.Load<AudioClip>("SoundEffect/obj_2_walk");
				soundSource.clip = sound;
				soundSource.Play();
				soundSource.loop = true;
			}
			// Any other status leaves the current clip as it is.
			if(playerStatus == PlayerAniConifg.actionStatus.IDEL)
			{
				soundSource.Stop();
			}
		}

	}
}
