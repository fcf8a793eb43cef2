/*
 * A placeholder state with empty setup and teardown; every event it receives is logged as invalid
 * and answered with null.
 */
using PureMVC.Patterns;
using UnityEngine;

//循环状态
public class LoopState:State
{

	public LoopState()
	{
	    
	}

	protected override void OnInit(params object[] eventParams)
	{
		
	}

	protected override void OnDispose()
	{
	    
	}

    protected override IEventResult OnEvent(string eventName, params object[] eventParams)
	{
		DaltaVo.LogError("Invalid Event" + eventName);
		return null;
    }
}
