using UnityEngine;


/// <summary>
/// 音效监听
/// </summary>
public class SoundWather : MonoBehaviour
{
    AudioSource sound;
    UISpriteAnimation ani;
    // Use this for initialization
    void Start()
    {
	    ani = GetComponent<UISpriteAnimation>();
        sound = gameObject.GetComponent<AudioSource>();
    }

    /// <summary>
    /// 销毁自身
    /// </summary>
    void Update()
    {

        // Destroys the object once playback ends; without an AudioSource it is never destroyed.
        if (sound&&!sound.isPlaying)
        {
            Destroy(gameObject);
        }

    }
}
