/*
 * Restarts the sprite animation every repateRate seconds, the first time one interval after Start.
 */
using UnityEngine;

public class SpriteAniController : MonoBehaviour 
{
	public UISpriteAnimation spriteAni;
	public float repateRate = 1.0f;
	
	void Start()
	{
		InvokeRepeating("PlayAni",repateRate,repateRate);
	}

	void PlayAni()
	{
        spriteAni.Reset();
    }

    void Update()
    {

    }
}
