// Stand-in for UnityEngine's yield instructions: Coroutine, WaitForSeconds, WaitForEndOfFrame and
// AsyncOperation (the frame loop in Loop.cs resumes a coroutine when its wait is over).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float until;
		internal int frame, eofFrame = -1;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		bool doneFlag;
		public bool isDone { get { return doneFlag; } internal set { doneFlag = value; } }
		public float progress { get { return doneFlag ? 1f : 0f; } }
	}
}
