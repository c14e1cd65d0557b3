/*
 * Drives the stub engine from standard input. It registers the levels, loads "ingame" and runs one
 * frame so the level is built, then turns each typed line into frames or a printout until input
 * ends. GameTests calls Command directly.
 */
using UnityEngine;

// The start: loads "ingame" and plays it from typed commands (click NAME, press N, wait S, show), one a line.
public static class Program {
	public static void Main() {
		Levels.Register();
		Application.LoadLevel("ingame");
		Engine.Frame();
		string line;
		while((line = System.Console.ReadLine()) != null) {
			Command(line.Trim());
		}
	}

	public static void Command(string line) {
		string[] words = line.Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		GameObject target = GameObject.Find(arg);
		int key;
		float seconds;
		if(words[0] == "click" && target != null) {
			// The messages are sent inside the frame, after FixedUpdate and before Update, so that
			// frame's Update already sees the click.
			Engine.Frame(() => {
				target.SendMessage("OnMouseEnter");
				target.SendMessage("OnMouseDown");
			});
		} else if(words[0] == "click") {
			System.Console.WriteLine("no active object named " + arg);
		} else if(words[0] == "press" && int.TryParse(arg, out key)) {
			// "press 3" gives Alpha1 + 2, which is Alpha3. The key is held for this one frame
			// only, because Engine.Frame clears the keys at its end.
			Engine.keys.Add(KeyCode.Alpha1 + (key - 1));
			Engine.Frame();
		} else if(words[0] == "wait" && float.TryParse(arg, out seconds)) {
			// At 0.02 s a frame, "wait 1" runs 50 frames; fractions of a frame round to the
			// nearest count.
			for(int i = Mathf.RoundToInt(seconds / Time.deltaTime); i > 0; i--) {
				Engine.Frame();
			}
		} else if(line == "show") {
			foreach(Transform t in Object.FindObjectsOfType<Transform>()) {
				System.Console.WriteLine(Describe(t));
			}
		} else {
			System.Console.WriteLine("unknown command: " + line);
		}
	}

	static string Describe(Transform t) {
		string text = t.gameObject.name + " " + t.position;
		SpriteRenderer sprite = t.GetComponent<SpriteRenderer>();
		if(sprite != null) text += " " + sprite.color + " " + sprite.sprite.name + (sprite.enabled ? "" : " (hidden)");
		TextMesh label = t.GetComponent<TextMesh>();
		if(label != null) text += " \"" + label.text + "\"";
		// Newlines are replaced so that each object prints on one line.
		if(t.guiText != null) text += " \"" + (t.guiText.text ?? "").Replace("\n", " ") + "\"";
		return text;
	}
}
