/*
 * Reads commands from standard input and plays them against the engine. Main fixes the culture,
 * sets the platform, registers the scene builders and loads Menu, then passes each line to
 * Commands.Run. Most commands set Input's static state and then run Engine.Frame, so scripts react
 * in their Update. An exception from a typed command is printed, and the next line is read.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Stands in for the Unity player: loads the first scene, then runs each typed command and the
/// frames it takes, printing what the player would see or hear.
/// </summary>
public static class Program
{
	static void Main(string[] args)
	{
		// Invariant culture makes float.Parse take a dot as the decimal point, and makes vectors
		// print with dots, whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (args.Contains("android")) Application.platform = RuntimePlatform.Android;
		// Builders must be registered before any load, because LoadLevel looks the name up in
		// Application.levels; an unknown name throws.
		Scenes.Register();
		Commands.Run("load Menu");
		for (string line; (line = Console.ReadLine()) != null;)
		{
			// As the Unity player logs a script's exception and plays on, a command that throws is reported.
			try { Commands.Run(line); }
			catch (Exception e) { Console.WriteLine(e.Message); }
		}
	}
}

public static class Commands
{
	const string Help = "commands: click NAME | mouse X Y down|drag|up | key NAME | wait SECONDS | send NAME METHOD [ARG] | load SCENE | show [NAME] | prefs";

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// The remaining words are joined by single spaces, so a name such as Back Btn reaches
		// Click intact.
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			case "click": Click(rest); break;
			case "mouse":
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				// Any word but up holds the button, so down and drag act alike here.
				Input.mouseHeld = words[3] != "up";
				Engine.Frame();
				break;
			case "key":
				KeyCode key = Enum.Parse<KeyCode>(words[1]);
				// The key is held for one frame and released the next: GetKey is true in the first
				// frame and GetKeyUp in the second.
				Input.keysHeld.Add(key);
				Engine.Frame();
				Input.keysHeld.Remove(key);
				Engine.Frame();
				break;
			case "wait": Engine.Run(float.Parse(words[1])); break;
			case "send": Send(words); break;
			case "load":
				Application.LoadLevel(rest);
				Engine.Frame();
				break;
			case "show": Show(rest); break;
			case "prefs":
				foreach (var p in PlayerPrefs.All()) Console.WriteLine(p.Key + " = " + p.Value);
				break;
			default: Console.WriteLine(Help); break;
		}
	}

	/// <summary>
	/// The pointer onto the object's screen point, the button down one frame and up the next; a frame
	/// first lets buttons that have just appeared run Start, which moves them to their screen place.
	/// </summary>
	static void Click(string name)
	{
		Engine.Frame();
		GameObject go = GameObject.Find(name);
		if (go == null) { Console.WriteLine("no active object " + name); return; }
		// A camera tagged HUDCamera is preferred. With neither it nor a MainCamera, cam is null
		// and the throw is reported by Main.
		GameObject hud = GameObject.FindGameObjectWithTag("HUDCamera");
		Camera cam = hud != null ? hud.GetComponent<Camera>() : Camera.main;
		Input.mousePosition = cam.WorldToScreenPoint(go.transform.position);
		Input.mouseHeld = true;
		Engine.Frame();
		Input.mouseHeld = false;
		Engine.Frame();
	}

	static void Send(string[] words)
	{
		GameObject go = words.Length > 2 ? GameObject.Find(words[1]) : null;
		if (go == null) { Console.WriteLine(words.Length > 2 ? "no active object " + words[1] : Help); return; }
		// Methods declared on IGSSInAppPurchases are refused, so the purchase callbacks are not
		// called from a typed command.
		if (typeof(IGSSInAppPurchases).GetMethod(words[2]) != null) { Console.WriteLine("only the store answers a purchase"); return; }
		object[] args = new object[0];
		if (words.Length > 3)
		{
			string text = string.Join(" ", words.Skip(3));
			// The argument is tried as an int, a float, a bool, then an active object's name, and
			// is otherwise left as text: 3 gives an int, 2.5 a float, and Player the object if one
			// is active.
			args = new[] { int.TryParse(text, out int i) ? i : float.TryParse(text, out float f) ? f : bool.TryParse(text, out bool b) ? b : (object)GameObject.Find(text) ?? text };
		}
		object result = Engine.Send(go, words[2], args, true);
		if (result != null) Console.WriteLine(result);
		Engine.Frame();
	}

	static void Show(string name)
	{
		// An empty name prints every active root; otherwise only the first active object of that
		// name is printed, as if it were a root.
		var roots = name == "" ? Engine.Live().Where(g => g.transform.parent == null) : Engine.Live().Where(g => g.name == name).Take(1);
		foreach (GameObject root in roots.ToList()) Print(root, 0);
		foreach (var d in GUI.drawn) Console.WriteLine("GUI " + d.image.name + " at " + d.position);
	}

	static void Print(GameObject go, int depth)
	{
		Transform t = go.transform;
		string line = new string(' ', depth * 2) + go.name + (go.tag == "Untagged" ? "" : " [" + go.tag + "]") + " at " + t.position + " scale " + t.localScale;
		if (go.GetComponent<TextMesh>() != null) line += " text \"" + go.GetComponent<TextMesh>().text + "\"";
		if (go.GetComponent<SpriteRenderer>()?.sprite != null) line += " sprite " + go.GetComponent<SpriteRenderer>().sprite.name;
		if (go.animation != null && go.animation.isPlaying) line += " playing " + go.animation.Playing;
		if (go.GetComponent<Camera>() != null) line += " fov " + go.GetComponent<Camera>().fieldOfView.ToString("0.#");
		if (go.GetComponent<GUITexture>() != null) line += " inset " + go.GetComponent<GUITexture>().pixelInset;
		if (!t.rotation.Equals(Quaternion.identity)) line += " rotation " + t.rotation.eulerAngles;
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) if (t.GetChild(i).gameObject.activeSelf) Print(t.GetChild(i).gameObject, depth + 1);
	}
}
