/*
 * Base for waiting tick objects: Update subtracts frame time until delayTime reaches zero or
 * below, then calls DelayUpdate on every later tick.
 */
using PrireLin.Interfaces;
using UnityEngine;

public abstract class DelayTickOBJ : ITickObject
{
	
	public float delayTime;
	
	public DelayTickOBJ(float time)
	{
		delayTime = time;
	}
	
	public void Update()
	{

		if (delayTime <= 0)
		{
			DelayUpdate();
		}
		else
		{
			delayTime -= Time.deltaTime;
		}
	}
	
	public abstract void DelayUpdate();
}
