// The start's host: reads typed commands, gives them to the stand-in engine as input, runs frames at
// 60 a second and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UIButton = UnityEngine.UI.Button;

/// <summary>
/// Main reads the commands, Do turns each one into engine input followed by a run of frames, and
/// Screen renders the active objects and the race as text.
/// </summary>
public static class Host
{
	/// <summary>
	/// This is printed once at start and again after any unknown command. Each capitalised word is
	/// an argument that Do reads from the rest of the line.
	/// </summary>
	public const string Commands =
		"click NAME | down NAME | up NAME | key NAME | touch X Y | untouch | gui LABEL | hit NAME | send NAME MESSAGE | background | load SCENE | wait SECONDS";

	public static void Main()
	{
		Scenes.Start();
		Console.WriteLine("commands: " + Commands);
		// One frame runs before the first screen, so every behaviour of the menu scene has had
		// Start and Update.
		Engine.Frame();
		Console.WriteLine(Screen());
		string line;
		// The loop ends at the end of input, when ReadLine gives null, or once a frame has set
		// Engine.quit. Quit is tested first, so no further line is read after it.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Console.WriteLine(Do(line));
		}
	}

	/// <summary>Carries out one command, runs the frames it takes (two, or those of a wait) and returns the screen.</summary>
	public static string Do(string line)
	{
		// Runs of spaces count as one. A blank line gives no words, so it only reprints the screen
		// without running a frame.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return Screen();
		// The rest of the line is rejoined with single spaces, so names containing a space, such
		// as Main Camera, can be given.
		string arg = string.Join(" ", w.Skip(1));
		// The target is looked up before the command runs, and only among active objects. For send
		// it is just the second word, so a name given to send cannot contain a space.
		GameObject target = arg.Length > 0 ? GameObject.Find(w[0] == "send" ? w[1] : arg) : null;
		// The frame that takes the input, and the next, in which the menus show what it changed.
		int frames = 2, loads = Engine.loads;
		switch (w[0])
		{
			case "click":
				// Only the active tree is searched, so a button on a hidden panel counts as not
				// shown. Where several active objects share the name, the first one in depth-first
				// order that carries a button is clicked.
				UIButton b = Engine.Tree(null, true).Where(g => g.name == arg).Select(g => g.GetComponent<UIButton>()).FirstOrDefault(x => x != null);
				if (b == null) return "no button " + arg + " is shown";
				b.onClick.Invoke();
				break;
			case "down":
			case "up":
				SendControlMessage control = target?.GetComponent<SendControlMessage>();
				if (control == null) return "no control " + arg + " is shown";
				// For example, down Left sends Left to the control, and up Left sends NotLeft.
				control.Send(w[0] == "down" ? arg : "Not" + arg);
				break;
			// A name that is not a KeyCode member makes Enum.Parse throw, and the match is
			// case-sensitive.
			case "key": Engine.PressKey(Enum.Parse<KeyCode>(arg)); break;
			case "touch": Engine.Touch(Number(w[1]), Number(w[2])); break;
			case "untouch": Engine.Untouch(); break;
			// The label is only stored here. The next frame's OnGUI pass can see it, and the
			// engine clears it after that pass.
			case "gui": Engine.ClickGui(arg); break;
			case "hit":
				// Both the rider's Body and the named object must be active. The engine then gives
				// each of them an OnTriggerEnter with the other's collider.
				GameObject body = GameObject.Find("Body");
				if (body == null || target == null) return "no rider or no " + arg + " here";
				Engine.Contact(body, target);
				break;
			case "send":
				if (target == null) return "no object " + w[1];
				// The named method is called with no argument, and DontRequireReceiver keeps a
				// missing method from logging an error.
				target.SendMessage(w[2], null, SendMessageOptions.DontRequireReceiver);
				break;
			case "background": Engine.ApplicationPause(true); break;
			case "load":
				// A number is taken as an index into the list built in Scenes.Start, where 2 is
				// Apocalypse_01. Anything else is taken as a scene name.
				if (int.TryParse(arg, out int index)) Application.LoadLevel(index); else Application.LoadLevel(arg);
				break;
			// Frames run at sixty a second, rounded: wait 0.5 runs 30 frames, wait 2 runs 120, and
			// wait 0 runs none.
			case "wait": frames = (int)Math.Round(Number(arg) * 60); break;
			default: return "unknown command; commands: " + Commands;
		}
		for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
		// A scene loaded during the command gets one frame more, so that it shows what it set up.
		if (Engine.loads != loads && !Engine.quit) Engine.Frame();
		return Screen();
	}

	/// <summary>
	/// The invariant culture is used, so 0.5 means a half in any locale. Text that is not a number
	/// throws FormatException.
	/// </summary>
	private static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>The scene, the menu, every shown panel with its buttons, texts and pictures, the race, and what happened.</summary>
	public static string Screen()
	{
		List<string> lines = new List<string>();
		if (Engine.quit) lines.Add("the program has quit");
		lines.Add("scene " + Application.loadedLevelName + " | menu " + (Menus.showMenu ? Menus.whichMenu.ToString() : "none")
			+ (Menus.isPaused ? " | paused" : "") + " | time scale " + Time.timeScale);
		foreach (GameObject root in Engine.Tree(null, true).Where(g => g.transform.parent == null).ToList())
			foreach (GameObject panel in root.name == "Canvas" ? root.transform.Children().Where(g => g.activeSelf) : new[] { root })
			{
				// Tree includes the panel itself, so the panel's own entry comes first, followed
				// by its active descendants. Objects that show nothing are dropped.
				string items = string.Join(" ", Engine.Tree(panel, true).Select(Item).Where(s => s != null));
				// Canvas panels are listed even when empty, so an active panel with nothing to
				// show, such as DarkenBG, still appears. Other roots appear only when something
				// shows.
				if (items.Length > 0 || root.name == "Canvas") lines.Add(panel.name + ": " + items);
			}
		// Engine.Gui is emptied just before each frame's OnGUI calls, so this line holds what the
		// last frame recorded there.
		if (Engine.Gui.Count > 0) lines.Add(string.Join(" ", Engine.Gui));
		// The race lines appear only while an active Motorcycle exists, and Scenes.Scene builds
		// one only for race scenes.
		GameObject bike = GameObject.Find("Motorcycle");
		if (bike != null)
		{
			Motorcycle_Controller m = bike.GetComponent<Motorcycle_Controller>();
			string inputs = string.Join(" ", new[] { m.left ? "left" : null, m.right ? "right" : null, m.accelerate ? "accelerate" : null, m.brake ? "brake" : null }.Where(s => s != null));
			// Clock, score and crash are static and shared by every bike. The two spin values come
			// from this bike's rigidbodies.
			lines.Add("race: clock " + Motorcycle_Controller.time.ToString("F2", CultureInfo.InvariantCulture) + " | score " + Motorcycle_Controller.score
				+ " | inputs " + (inputs.Length > 0 ? inputs : "none") + (Motorcycle_Controller.crash ? " | crashed" : "")
				+ " | wheel spin " + m.rearWheel.rigidbody.angularVelocity.z.ToString("F2") + " | lean " + bike.rigidbody.angularVelocity.z.ToString("F2"));
			lines.Add("bike " + bike.transform.position + " | camera " + Camera.main.transform.position
				+ " | camera 2D " + GameObject.Find("Camera2D").transform.position + " | marker " + GameObject.Find("Marker").transform.position);
			lines.Add("image effects: " + string.Join(" ", Camera.main.gameObject.GetComponentsInChildren<ImageEffectBase>().Where(e => e.enabled).Select(e => e.GetType().Name)));
		}
		// Events are printed once and then cleared, so each one appears under the command that
		// caused it.
		lines.AddRange(Engine.events);
		Engine.events.Clear();
		return string.Join("\n", lines);
	}

	private static IEnumerable<GameObject> Children(this Transform t)
	{
		for (int i = 0; i < t.childCount; i++) yield return t.GetChild(i).gameObject;
	}

	/// <summary>How one shown object looks on screen, or null when it shows nothing of its own.</summary>
	private static string Item(GameObject g)
	{
		LevelSelect level = g.GetComponent<LevelSelect>();
		Transform up = g.transform.parent;
		// The icons and texts under a level button are left out, because the button's own entry
		// sums them up.
		if (up != null && up.GetComponent<LevelSelect>() != null) return null;
		// This counts which of children 0 to 2 are active; Scenes.Level creates the star icons
		// first. An example entry is [City_03: text, 2 icons, greyed] when unlocked is false.
		if (level != null)
			return "[" + g.name + ": " + level.starsText.text + ", " + Enumerable.Range(0, 3).Count(i => g.transform.GetChild(i).gameObject.activeSelf)
				+ " icons" + (level.unlocked ? "" : ", greyed") + "]";
		// A level button also has a Button, which is why the level test comes first. Plain buttons
		// appear in square brackets, controls in angle brackets, and texts with their quoted text.
		if (g.GetComponent<UIButton>() != null) return "[" + g.name + "]";
		if (g.GetComponent<SendControlMessage>() != null) return "<" + g.name + ">";
		Text text = g.GetComponent<Text>();
		if (text != null) return g.name + " \"" + text.text + "\"";
		Image image = g.GetComponent<Image>();
		// An Image without a sprite, such as a button's, shows nothing. An alpha below 1 is added,
		// as in Splat=mud 2 alpha 0.40.
		if (image != null && image.sprite != null) return g.name + "=" + image.sprite.name + (image.color.a < 1 ? " alpha " + image.color.a.ToString("F2") : "");
		GUITexture texture = g.GetComponent<GUITexture>();
		if (texture != null) return g.name + "=" + texture.texture.name + " at " + texture.pixelInset;
		UISprite sprite = g.GetComponent<UISprite>();
		if (sprite != null) return g.name + "=" + sprite.spriteName;
		return null;
	}
}
