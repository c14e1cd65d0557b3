/*
 * Registers three level builders with the stub engine and builds a level's objects in code when it
 * loads. Each object gets a blank sprite and a position relative to its parent, and scripts are
 * attached with their fields set. Register must run before the first Application.LoadLevel,
 * because Engine.Frame looks the pending name up in Engine.levels. Ingame links the paper prefab
 * to the spawner and the bins to the sort area, and adds the child objects that the guard and
 * whale use. Win and Scandal build the result screens, each with a play-again button.
 */
using UnityEngine;

// The host's part: builds the levels "ingame", "Win" and "Scandal" as their scenes hold them, with blank placeholder sprites.
public static class Levels {
	public static void Register() {
		// The lambdas defer building until Engine.Frame handles a pending load, which happens
		// after it has removed every object not marked to keep.
		Engine.levels["ingame"] = () => Load("ingame", Ingame);
		Engine.levels["Win"] = () => Load("Win", Win);
		Engine.levels["Scandal"] = () => Load("Scandal", Scandal);
	}

	static void Load(string name, System.Action build) {
		System.Console.WriteLine("level " + name);
		build();
	}

	static void Ingame() {
		GameObject audio = Make("AudioHandler", 0, 0);
		audio.AddComponent<AudioSource>();
		audio.AddComponent<AudioHandler>();

		GameObject menu = Make("GameStarter", 0, 2);
		menu.AddComponent<GameStarter>();
		Button<StartGameCallback>("Easy", -2, 0, menu.transform).difficulty = 1f;
		Button<StartGameCallback>("Hard", 2, 0, menu.transform).difficulty = 3f;

		// Engine.Prefab takes the paper out of the scene list. Its scripts therefore never run,
		// and Find and FindObjectsOfType skip it; the spawner reaches it only through
		// prefab_paper.
		GameObject paper = Engine.Prefab(Make("Paper", 0, 0));
		// Physics2D.OverlapAreaAll keeps only colliders whose layer bit is set in the mask, so
		// this layer decides which queries can find the paper and its copies.
		paper.layer = 8;
		paper.AddComponent<Paper>().speed = 2.5f;
		paper.AddComponent<SwishAnimation>();
		paper.AddComponent<Collider2D>();
		PaperSpawner spawner = Make("PaperSpawner", -4, 0).AddComponent<PaperSpawner>();
		spawner.prefab_paper = paper.transform;
		spawner.queueSize = 16;
		spawner.paperSprites = new Sprite[4];

		SortArea sortArea = Make("SortArea", 0, 0).AddComponent<SortArea>();
		sortArea.transform.localScale = new Vector3(2f, 2f, 1f);
		sortArea.voteBins = new Transform[4];
		// With 2 * i - 3, the four bins and lamps sit at x = -3, -1, 1 and 3. This loop fills both
		// four-slot arrays created above.
		for(int i = 0; i < 4; i++) {
			spawner.paperSprites[i] = new Sprite { name = "party" + i };
			sortArea.voteBins[i] = Make("Bin" + i, 2 * i - 3, -3).transform;
			GameObject lamp = Make("Lamp" + i, 2 * i - 3, -2);
			Make("Lamp" + i + "Off", 0, 0, lamp.transform);
			// The glow starts inactive, so GameObject.Find cannot see it until something calls
			// SetActive(true) on it.
			Make("Lamp" + i + "Glow", 0, 0, lamp.transform).SetActive(false);
		}
		Make("RecycleArea", 6, -3);

		Score score = Make("Score", -6, 4).AddComponent<Score>();
		// The meter is a child at local (0, 0), so its world position is the Score's (-6, 4).
		score.trustMeter = Make("TrustMeter", 0, 0, score.transform).transform;

		GameObject robot = Make("Guard", 4, 3);
		Guard guard = robot.AddComponent<Guard>();
		guard.headFront = Make("RobotHeadFront", 0, 1, robot.transform).GetComponent<SpriteRenderer>();
		guard.headSide = Make("RobotHeadSide", 0, 1, robot.transform).GetComponent<SpriteRenderer>();
		// Only the front head is drawn at the start.
		guard.headSide.enabled = false;
		guard.cheat_indicator = Make("CheatIndicator", 0, 2, robot.transform).transform;
		guard.cheat_indicator.gameObject.AddComponent<FlashJuicer>();
		// Because the indicator starts inactive, FindObjectsOfType skips it, and Engine.Frame does
		// not run its FlashJuicer until it is activated.
		guard.cheat_indicator.gameObject.SetActive(false);
		// The event at time 0 still fires on the first step after Play(), because Animation.Step
		// treats a step from the start as including its start point.
		Clip(robot, "RobotOut", 1f).AddEvent(new AnimationEvent { time = 0f, functionName = "animationAtStartPoint" });

		GameObject whale = Make("Whale", -6, 6);
		whale.AddComponent<Whale>();
		AnimationClip fly = Clip(whale, "WhaleFly", 4f);
		fly.AddEvent(new AnimationEvent { time = 1f, functionName = "flyAway" });
		// At 4 s the clip reaches its length, so the same step that stops the clip also sends
		// finishedAnimation.
		fly.AddEvent(new AnimationEvent { time = 4f, functionName = "finishedAnimation" });
		Make("WhaleParticles", 0, 0, whale.transform).AddComponent<ParticleSystem>();
	}

	static void Win() {
		Make("WinText", 0, 4).AddComponent<GUIText>().gameObject.AddComponent<WinText>();
		for(int i = 0; i < 4; i++) {
			// Bars are stacked at y = 2, 1, 0 and -1 for parties 0 to 3.
			GameObject bar = Make("VoteBar" + i, -4, 2 - i);
			bar.AddComponent<VoteBar>().party = i;
			Make("VoteBar" + i + "Frame", 0, 0, bar.transform);
			Make("VoteBar" + i + "Fill", 0, 0, bar.transform);
			Make("VoteBar" + i + "Label", 0, 0, bar.transform).AddComponent<TextMesh>();
		}
		Button<PlayAgainButtonCallback>("PlayAgain", 0, -4, null);
	}

	static void Scandal() {
		Make("Headline", 0, 2).AddComponent<RotateSmashJuicing>();
		Button<PlayAgainButtonCallback>("PlayAgain", 0, -4, null);
	}

	/// <summary>
	/// Every object gets a SpriteRenderer with a blank sprite, so Program.Describe always has a
	/// colour and sprite name to print. The x and y values are local, that is, relative to the
	/// parent when one is given.
	/// </summary>
	static GameObject Make(string name, float x, float y, Transform parent = null) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0f);
		g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "blank" };
		return g;
	}

	/// <summary>
	/// The highlight starts inactive. The callback is both a component and the button's target, and
	/// it is returned so that the caller can set fields such as difficulty.
	/// </summary>
	static T Button<T>(string name, float x, float y, Transform parent) where T : ButtonCallback, new() {
		GameObject g = Make(name, x, y, parent);
		SpriteButton button = g.AddComponent<SpriteButton>();
		button.highlight = Make(name + "Highlight", 0, 0, g.transform);
		button.highlight.SetActive(false);
		T callback = g.AddComponent<T>();
		button.callback = callback;
		return callback;
	}

	/// <summary>
	/// The first clip added to an Animation becomes its default clip, which is the one
	/// Animation.Play() starts.
	/// </summary>
	static AnimationClip Clip(GameObject g, string name, float length) {
		AnimationClip clip = new AnimationClip { name = name, length = length };
		g.AddComponent<Animation>().AddClip(clip, name);
		return clip;
	}
}
