using UnityEngine;

//  Drop it on a particle system GameObject and it will be recycled when the particle effect is done.
public class ParticleRecycler : Recycler
{
    /// <summary>
    /// Liveness is checked every half second rather than every frame, to keep the per-frame cost
    /// low.
    /// </summary>
    float checkInterval = 0.5f;
    float countdown = 0.5f;

    //  Update controls the cleanup of the particle in the pool.
    void Update()
    {
        countdown -= Time.deltaTime;
        if (countdown < 0.0f) //  Check the looping status at a regular interval
        {
            countdown = checkInterval; //  Reset our clock so we wait another interval to check simulation state
            
			// With a system on this object, IsAlive(true) also counts its children, so recycling
			// waits for all of them.
			if(particleSystem != null)
			{
				if(!particleSystem.IsAlive(true))
				{
					Recycle();
				}				
			}
			else
			{
            	bool simulating = true;	

				foreach(ParticleSystem ps in transform.GetComponentsInChildren<ParticleSystem>())
				{
					if(ps.IsAlive(true))
					{
						simulating = false;
					}
				}		
	
				if(simulating)
				{
					Recycle();
				}
			}
        }
    }
}
