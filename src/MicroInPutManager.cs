/*
 * Exposes one eagerly created instance that reads the microphone device list once, at
 * construction, and later reports whether any device was present then.
 */
using UnityEngine;

public class MicroInputManager  {
    private static MicroInputManager _instance = new MicroInputManager();
    public static MicroInputManager instance
	{
		get
		{
            return _instance;
		}
	}

    private string[] micArray;
	public MicroInputManager () {
        // Any construction after the static instance exists throws, so callers must use instance.
        if (_instance != null)
        {
            throw new UnityException("Error: Please use instance to get MicroInputManager.");
        }
        micArray = Microphone.devices;
        if (micArray.Length == 0)
        {
            DaltaVo.Log("Microphone.devices is null", string.Empty);
        }
    }
	public bool CanMicroInput()
	{
		return micArray.Length > 0;
	}
	
}
