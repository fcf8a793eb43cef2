// Stand-in for the EasyTouch plug-in: its gesture events (EasyTouch, Gesture) and the virtual
// joystick (EasyJoystick, MovingJoystick). A host (the Player stand-in) drives them with
//   EasyTouchHost.Swipe(from, to)          On_SwipeStart, On_Swipe, On_SwipeEnd with that gesture
//   EasyTouchHost.Joystick(joystick, axis) touches and moves the stick (axis in -1..1 each way)
//   EasyTouchHost.Release(joystick)        lets go of it (back to rest)
//   EasyTouchHost.Tap(position, picked)    a short touch at a screen point (the mouse's position after it):
//                                          On_SimpleTap with the object picked there (null: nothing)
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
		public delegate void SimpleTapHandler(Gesture gesture);
		public static event SimpleTapHandler On_SimpleTap;

		internal static void RaiseSwipe(Gesture g)
		{
			if (On_SwipeStart != null) On_SwipeStart(g);
			if (On_Swipe != null) On_Swipe(g);
			if (On_SwipeEnd != null) On_SwipeEnd(g);
		}

		internal static void RaiseSimpleTap(Gesture g)
		{
			if (On_SimpleTap != null) On_SimpleTap(g);
		}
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
	public GameObject pickObject;
}

public class MovingJoystick
{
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

	/// <summary>The game's build: an object shown while the stick is at rest (the scripts toggle it).
	/// As with the game's scripts' fields, a placeholder gets a blank child of that name.</summary>
	public GameObject deadZoneMask;
	[System.NonSerialized] Vector2 joystickAxis;
	bool mEnable = true;

	void Awake()
	{
		if (deadZoneMask != null) return;
		deadZoneMask = new GameObject("deadZoneMask");
		deadZoneMask.transform.parent = transform;
	}

	public Vector2 JoystickAxis { get { return joystickAxis; } }

	/// <summary>A disabled joystick takes no touch and rests at the centre.</summary>
	public bool enable
	{
		get { return mEnable; }
		set
		{
			mEnable = value;
			if (!value) joystickAxis = Vector2.zero;
		}
	}

	internal void Drive(Vector2 axis)
	{
		if (!mEnable) return;
		bool wasMoving = joystickAxis != Vector2.zero;
		MovingJoystick move = new MovingJoystick();
		if (!wasMoving && On_JoystickTouchStart != null) On_JoystickTouchStart(move);
		joystickAxis = axis;
		if (!wasMoving && axis != Vector2.zero && On_JoystickMoveStart != null) On_JoystickMoveStart(move);
		if (axis == Vector2.zero)
		{
			if (wasMoving && On_JoystickMoveEnd != null) On_JoystickMoveEnd(move);
			if (On_JoystickTouchUp != null) On_JoystickTouchUp(move);
		}
	}

	/// <summary>Turns the joystick on or off; turning it off lets go of it.</summary>
	public void ManualActiveJoystick(bool active)
	{
		if (!active) joystickAxis = Vector2.zero;
	}
}

public static class EasyTouchHost
{
	public static void Swipe(Vector2 from, Vector2 to)
	{
		Vector2 v = to - from;
		float len = Mathf.Sqrt(v.x * v.x + v.y * v.y);
		HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection dir = len == 0f ? HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection.None
			: Mathf.Abs(v.x) >= Mathf.Abs(v.y) ? (v.x > 0f ? HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection.Right : HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection.Left)
			: (v.y > 0f ? HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection.Up : HedgehogTeam.EasyTouch.EasyTouch.SwipeDirection.Down);
		HedgehogTeam.EasyTouch.EasyTouch.RaiseSwipe(new Gesture { startPosition = from, position = to, swipe = dir, swipeLength = len, swipeVector = v });
	}

	public static void Joystick(EasyJoystick joystick, Vector2 axis) { joystick.Drive(axis); }

	public static void Release(EasyJoystick joystick) { joystick.Drive(Vector2.zero); }

	public static void Tap(Vector2 position, GameObject picked)
	{
		Input.mousePosition = new Vector3(position.x, position.y, 0f);
		HedgehogTeam.EasyTouch.EasyTouch.RaiseSimpleTap(new Gesture { startPosition = position, position = position, pickObject = picked });
	}
}
