// Stand-in for the Unity player: it does the host's part and no more. It builds the first scene
// (Scenes/Welcome in src/Resources/prefabs.txt, whose root carries WelcomeScreen), runs frames, and
// reads commands from standard input:
//   frames N          run N frames
//   tree [path]       the active objects under path, with each widget's state (else a moved object's position)
//   click path        press and release the object at path, as a tap does
//   type path text    type text into the input at path (a trailing \n submits it)
//   drag path dx dy N hold the joystick (EasyJoystick) at path pushed to (dx, dy) (-1..1 each) for
//                     N frames, then let go of it
//   slide path value  drag the slider at path to value (0..1)
//   tap path [dx dy]  a short touch (EasyTouch's tap) on the object at path (it is picked), or (dx, dy)
//                     screen pixels away from it, where nothing is picked (the ground)
//   quit              end the program
// A path is object names joined by '/' ("name#N": the N-th of the children sharing that name).
// click, type, drag, slide and tap wait for their object: while it is not there (or not shown), frames
// run, up to WaitFrames, as on a slow machine a page comes later; then "not found".
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using UnityEngine;

static class Player
{
	const string FirstScene = "Welcome";
	const int WaitFrames = 300;

	static int Main()
	{
		Assembly.Load("Assembly-CSharp");
		PlayerLoopHost.LoadScene(FirstScene);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			string[] words = line.Split(new[] { ' ' }, 2);
			string arg = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0])
			{
				case "frames":
					int n = arg.Length > 0 ? int.Parse(arg) : 1;
					for (int i = 0; i < n; i++) { PlayerLoopHost.Frame(); Thread.Sleep(5); }
					break;
				case "tree":
					if (arg.Length == 0) foreach (GameObject root in PlayerLoopHost.Roots) Tree(root, 0);
					else if (Find(arg) is GameObject go) Tree(go, 0);
					break;
				case "click":
					if (Wait(arg) is GameObject target) Console.WriteLine(NGUIHost.Click(target) ? "clicked " + arg : "not clickable: " + arg);
					PlayerLoopHost.Frame();
					break;
				case "type":
					string[] typeArgs = arg.Split(new[] { ' ' }, 2);
					string text = typeArgs.Length > 1 ? typeArgs[1].Replace("\\n", "\n") : "";
					if (Wait(typeArgs[0]) is GameObject input) Console.WriteLine(NGUIHost.Type(input, text) ? "typed into " + typeArgs[0] : "no input: " + typeArgs[0]);
					PlayerLoopHost.Frame();
					break;
				case "drag":
					string[] dragArgs = arg.Split(' ');
					if (dragArgs.Length == 4 && Wait(dragArgs[0]) is GameObject stick && stick.GetComponent<EasyJoystick>() is EasyJoystick joy)
					{
						Vector2 axis = new Vector2(float.Parse(dragArgs[1], CultureInfo.InvariantCulture), float.Parse(dragArgs[2], CultureInfo.InvariantCulture));
						for (int i = int.Parse(dragArgs[3]); i > 0; i--) { EasyTouchHost.Joystick(joy, axis); PlayerLoopHost.Frame(); Thread.Sleep(5); }
						EasyTouchHost.Release(joy);
						PlayerLoopHost.Frame();
						Console.WriteLine("dragged " + dragArgs[0]);
					}
					else Console.WriteLine("no joystick: " + arg);
					break;
				case "slide":
					string[] slideArgs = arg.Split(new[] { ' ' }, 2);
					if (Wait(slideArgs[0]) is GameObject bar) Console.WriteLine(NGUIHost.Slide(bar, float.Parse(slideArgs[1], CultureInfo.InvariantCulture)) ? "slid " + slideArgs[0] : "no slider: " + slideArgs[0]);
					PlayerLoopHost.Frame();
					break;
				case "tap":
					// tap path: on the object (picked); tap path dx dy: (dx, dy) pixels from it on the screen, nothing picked (the ground)
					string[] tapArgs = arg.Split(' ');
					float dx = 0f, dy = 0f;
					bool beside = tapArgs.Length >= 3 && float.TryParse(tapArgs[tapArgs.Length - 2], NumberStyles.Float, CultureInfo.InvariantCulture, out dx) && float.TryParse(tapArgs[tapArgs.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out dy);
					string tapPath = beside ? string.Join(" ", tapArgs, 0, tapArgs.Length - 2) : arg;
					if (Wait(tapPath) is GameObject picked)
					{
						Vector2 at = Camera.main.WorldToScreenPoint(picked.transform.position);
						if (beside) at += new Vector2(dx, dy);
						EasyTouchHost.Tap(at, beside ? null : picked);
						Console.WriteLine("tapped " + arg);
					}
					PlayerLoopHost.Frame();
					break;
				case "quit":
					PlayerLoopHost.Quit();
					return 0;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					break;
			}
			Console.WriteLine("> ok");
		}
		PlayerLoopHost.Quit();
		return 0;
	}

	static GameObject Find(string path)
	{
		GameObject go = PlayerLoopHost.Find(path);
		if (go == null) Console.WriteLine("not found: " + path);
		return go;
	}

	static GameObject Wait(string path)
	{
		for (int i = 0; i < WaitFrames; i++)
		{
			GameObject go = PlayerLoopHost.Find(path);
			if (go != null && go.activeInHierarchy) return go;
			PlayerLoopHost.Frame();
			Thread.Sleep(5);
		}
		return Find(path);
	}

	static void Tree(GameObject go, int depth)
	{
		if (!go.activeSelf) return;
		string state = NGUIHost.Describe(go);
		// An object on the map (no widget) shows where it stands.
		if (state.Length == 0 && (go.transform.position.x != 0f || go.transform.position.y != 0f)) state = "at " + go.transform.position.x + "," + go.transform.position.y;
		Console.WriteLine(new string(' ', depth * 2) + PlayerLoopHost.Name(go) + (state.Length > 0 ? "  [" + state + "]" : ""));
		for (int i = 0; i < go.transform.childCount; i++) Tree(go.transform.GetChild(i).gameObject, depth + 1);
	}
}
