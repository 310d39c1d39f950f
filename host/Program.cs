// The start (the engine's host part): sets the content root, instantiates the startup prefab Resources/Main.json,
// runs frames and reads typed commands from standard input, one a line (README).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

static class Program
{
	/// <summary>
	/// Thirty frames per simulated second; Wait also sleeps this long per frame, and the int cast
	/// turns 33.3 ms into 33 ms.
	/// </summary>
	const float FrameTime = 1f / 30f;

	static int Main(string[] args)
	{
		// A path passed as the first argument wins; otherwise the search runs upward from the
		// working directory, then from the program's own directory, looking for Game.csproj.
		string root = args.Length > 0 ? args[0] : FindRoot(Directory.GetCurrentDirectory()) ?? FindRoot(AppContext.BaseDirectory);
		if (root == null || !Directory.Exists(root)) { Console.Error.WriteLine("No Resources folder: pass its path, or start inside the project."); return 1; }
		Engine.ContentRoot = Path.GetFullPath(root);
		Object main = Resources.Load("Main");
		if (main == null) { Console.Error.WriteLine("No startup prefab Main.json in " + Engine.ContentRoot); return 1; }
		// The instance takes the prefab's own name, so command paths can begin with Main.
		Object.Instantiate(main).name = main.name;
		// One second of paced frames lets startup settle before the first command is read.
		Wait(1f);
		string line;
		while (!Application.isQuitRequested && (line = Console.ReadLine()) != null)
		{
			// Only the first space splits, so "type Root/Box hello world" gives the command "type"
			// and the argument "Root/Box hello world".
			string[] w = line.Trim().Split(new[] { ' ' }, 2);
			string arg = w.Length > 1 ? w[1].Trim() : "";
			// The commands that end in continue skip the frame at the end of the loop: a blank
			// line, wait (which ran its own frames) and the help line.
			switch (w[0])
			{
				case "": continue;
				case "quit": Environment.Exit(0); break;
				case "wait": Wait(Number(arg)); continue;
				case "click": Click(arg); break;
				case "key":
					KeyCode key;
					if (Enum.TryParse(arg, true, out key)) Input.SimulateKeyDown(key); else Console.WriteLine("key: no KeyCode " + arg);
					break;
				// Only x changes; y and z keep their current values.
				case "tilt": Vector3 a = Input.acceleration; Input.SimulateAcceleration(new Vector3(Number(arg), a.y, a.z)); break;
				case "type": Type(arg); break;
				case "answer": if (!EtceteraAndroid.AnswerDialog(arg)) Console.WriteLine("answer: no open dialog with a button " + arg); break;
				case "screen": PrintScreen(); break;
				default: Console.WriteLine("commands: click <path>, wait <seconds>, key <KeyCode>, tilt <x>, type <path> <text>, answer <button>, screen, quit"); continue;
			}
			// Each acting command gets one frame, so its effect shows before the next line is
			// read.
			Engine.Frame(FrameTime);
		}
		Environment.Exit(0);
		return 0;
	}

	// Frames at the pace of real time, so that the server's replies come in as they would in play.
	static void Wait(float seconds)
	{
		// wait 1 runs about thirty frames; wait 0, or a number that failed to parse, runs none.
		for (float t = 0; t < seconds; t += FrameTime)
		{
			Engine.Frame(FrameTime);
			System.Threading.Thread.Sleep((int)(FrameTime * 1000));
		}
	}

	static string FindRoot(string dir)
	{
		for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
			if (File.Exists(Path.Combine(d.FullName, "Game.csproj"))) return Path.Combine(d.FullName, "Resources");
		return null;
	}

	static float Number(string s)
	{
		float f;
		if (float.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f)) return f;
		Console.WriteLine("not a number: " + s);
		return 0f;
	}

	/// <summary>
	/// The leading slash makes Find start at the top of the hierarchy; an empty path gives null
	/// without a lookup.
	/// </summary>
	static GameObject At(string path) { return path.Length == 0 ? null : GameObject.Find("/" + path); }

	static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

	static bool HasOnClick(Component c)
	{
		// DeclaredOnly on each class up the chain also catches a private OnClick inherited from a
		// base; stopping at MonoBehaviour leaves engine classes out.
		for (System.Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			if (t.GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null) != null) return true;
		return false;
	}

	static void Click(string path)
	{
		GameObject g = At(path);
		if (g == null) Console.WriteLine("click: no active object at " + path);
		else if (g.collider == null) Console.WriteLine("click: " + path + " has no collider");
		else if (!g.collider.enabled) Console.WriteLine("click: the collider of " + path + " is disabled");
		else g.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}

	/// The path may hold spaces: the longest leading words that name an active object with a UIInput are the path.
	static void Type(string arg)
	{
		string[] words = arg.Split(' ');
		// Longest prefix first: for "Root/Box hi there" it tries all three words, then "Root/Box
		// hi", then "Root/Box". When all the words name the input, the text becomes empty.
		for (int n = words.Length; n > 0; n--)
		{
			GameObject g = At(string.Join(" ", words.Take(n)));
			UIInput input = g == null ? null : g.GetComponent<UIInput>();
			if (input == null) continue;
			input.text = string.Join(" ", words.Skip(n));
			return;
		}
		Console.WriteLine("type: no active object with a UIInput at the start of " + arg);
	}

	/// The stand-in's picture of the screen: each active label with its text, each clickable object.
	static void PrintScreen()
	{
		foreach (GameObject g in Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>())
		{
			foreach (UILabel label in g.GetComponents<UILabel>())
				if (label.enabled) Console.WriteLine("label " + PathOf(g.transform) + ": " + (label.text ?? "").Replace("\n", "\\n"));
			if (g.collider != null && g.collider.enabled && g.GetComponents<MonoBehaviour>().Any(HasOnClick))
				Console.WriteLine("click " + PathOf(g.transform));
		}
	}
}
