// Stand-in for the EasyTouch plug-in: its gesture events (EasyTouch, Gesture) and the virtual
// joystick (EasyJoystick, MovingJoystick). Nothing raises a gesture here (the Player has no touch
// screen); the joystick's axis stays at rest unless set.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
	public class EasyTouch : MonoBehaviour
	{
		public enum SwipeDirection { None, Left, Right, Up, Down, UpLeft, UpRight, DownLeft, DownRight, Other }

		public delegate void SwipeStartHandler(Gesture gesture);
		public delegate void SwipeHandler(Gesture gesture);
		public delegate void SwipeEndHandler(Gesture gesture);

		public static event SwipeStartHandler On_SwipeStart;
		public static event SwipeHandler On_Swipe;
		public static event SwipeEndHandler On_SwipeEnd;
	}
}

/// <summary>The scripts name the class both in the plug-in's namespace and without it.</summary>
public class EasyTouch : HedgehogTeam.EasyTouch.EasyTouch
{
}

public class Gesture
{
	public Vector2 startPosition;
	public Vector2 position;
	public HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection swipe;
	public float swipeLength;
	public Vector2 swipeVector;
}

public class MovingJoystick
{
	public string joystickName;
	public Vector2 joystickAxis;
}

public class EasyJoystick : MonoBehaviour
{
	public delegate void JoystickMoveStartHandler(MovingJoystick move);
	public delegate void JoystickTouchStartHandler(MovingJoystick move);
	public delegate void JoystickTouchUpHandler(MovingJoystick move);
	public delegate void JoystickMoveEndHandler(MovingJoystick move);

	public static event JoystickMoveStartHandler On_JoystickMoveStart;
	public static event JoystickTouchStartHandler On_JoystickTouchStart;
	public static event JoystickTouchUpHandler On_JoystickTouchUp;
	public static event JoystickMoveEndHandler On_JoystickMoveEnd;

	Vector2 joystickAxis;

	public Vector2 JoystickAxis { get { return joystickAxis; } }

	/// <summary>Turns the joystick on or off; turning it off lets go of it.</summary>
	public void ManualActiveJoystick(bool active)
	{
		if (!active) joystickAxis = Vector2.zero;
	}
}
