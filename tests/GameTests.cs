/*
 * Plays the game through Program.Command and direct Engine.Frame calls, then asserts on what
 * GameObject.Find and FindObjectsOfType see. The static constructor registers the levels once.
 * Each test starts by loading a level, which removes every object not marked to keep. Time, held
 * keys and PlayerPrefs are static and stay shared between tests. Sort waits for a paper near the
 * sort area and presses either its party's key or a wrong one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// What the game does, played through the levels that examples/Play builds and its typed commands.
public class GameTests {
	/// <summary>
	/// This fills Engine.levels before any test's Load asks for a level.
	/// </summary>
	static GameTests() { Levels.Register(); }

	static void Play(params string[] commands) { foreach(string c in commands) Program.Command(c); }
	/// <summary>
	/// This one frame removes the old scene and builds the new one; the new scripts get their Start
	/// call on the following frame.
	/// </summary>
	static void Load(string level) { Application.LoadLevel(level); Engine.Frame(); }
	static GameObject Find(string name) { return GameObject.Find(name); }
	static Paper[] Papers() { return Object.FindObjectsOfType<Paper>(); }
	static float Meter() { return Find("TrustMeter").transform.localScale.x; }
	static PaperSpawner Spawner() { return Find("PaperSpawner").GetComponent<PaperSpawner>(); }

	// Waits for the next paper in the sort area and presses its party's key, or another one.
	static Paper Sort(bool right, int times = 1) {
		Paper paper = null;
		for(int n = 0; n < times; n++) {
			// This looks for up to 300 frames, 6 s at 0.02 s each. If no paper comes, paper stays
			// null and the next line throws, which fails the test.
			for(int i = 0; i < 300 && (paper = Papers().FirstOrDefault(p => !p.isSorted() && p.transform.position.x > -1.3f)) == null; i++) Engine.Frame();
			// A right sort for party 2 presses 3. A wrong sort presses (2 + 1) % 4 + 1 = 4, and
			// for party 3 it presses 4 % 4 + 1 = 1, so the wrong key always differs from the right
			// one.
			Play("press " + (right ? paper.party + 1 : (paper.party + 1) % 4 + 1));
		}
		return paper;
	}

	[Fact]
	public void StartButtonRemovesMenuAndSetsDifficulty() {
		Load("ingame");
		Play("wait 1");
		Assert.Empty(Papers());
		// Only OnMouseEnter is sent, so the highlight becomes findable but the game does not
		// start.
		Find("Easy").SendMessage("OnMouseEnter");
		Assert.NotNull(Find("EasyHighlight"));
		Play("click Hard");
		Assert.Null(Find("GameStarter"));
		Assert.Equal(3f, Spawner().difficulty);
		Assert.Equal(1.4f * 0.97f, Spawner().cooldown, 4);
		Assert.Single(Papers());
	}

	[Fact]
	public void PapersComeOnePerCooldownAndRideRight() {
		Load("ingame");
		Play("click Easy", "wait 1.3");
		Paper first = Assert.Single(Papers());
		float x = first.transform.position.x;
		Play("wait 0.2");
		Assert.Equal(2, Papers().Length);
		Assert.True(first.transform.position.x > x);
	}

	[Fact]
	public void KeysSendPaperToBinOnceAndJudgeIt() {
		Load("ingame");
		Play("click Easy");
		Paper paper = Sort(true);
		Assert.True(paper.isSorted());
		Assert.NotNull(Find("Lamp" + paper.party + "Glow"));
		Assert.NotNull(Find("Audio: swish"));
		// A second press for an already sorted paper must not count again; the meter stays at one
		// right sort's 0.05.
		Play("press " + (paper.party + 1), "wait 0.1");
		Assert.Equal(0.05f, Meter(), 4);
		Assert.NotNull(Find("Audio: correct"));
		Play("wait 2");
		Assert.DoesNotContain(paper, Papers());
		Sort(false);
		Play("wait 0.1");
		// One right sort and one wrong sort give 0.05 - 0.125 = -0.075.
		Assert.Equal(-0.075f, Meter(), 4);
		Assert.True(Find("RobotHeadFront").GetComponent<SpriteRenderer>().color.g < 0.5f);
		Assert.NotNull(Find("Audio: incorrect"));
	}

	[Fact]
	public void MissedPaperCostsTrustAndFadesInRecycleArea() {
		Load("ingame");
		Play("click Easy", "wait 3");
		Paper missed = Papers()[0];
		Assert.True(missed.isSorted());
		// A single missed paper costs the same 0.125 as a wrong sort.
		Assert.Equal(-0.125f, Meter(), 4);
		Assert.True(missed.GetComponent<SpriteRenderer>().color.a < 1f);
		Play("wait 1.1");
		Assert.DoesNotContain(missed, Papers());
	}

	[Fact]
	public void TrustMeterIsColouredAndStretchedByTrust() {
		Load("ingame");
		Find("Score").GetComponent<Score>().RemoveTrust();
		Play("wait 0.02");
		Assert.Equal(-0.125f, Meter(), 4);
		Assert.Equal(new Color(0.625f, 0.375f, 0f).ToString(), Find("TrustMeter").GetComponent<SpriteRenderer>().color.ToString());
	}

	[Fact]
	public void FullTrustSendsGuardOutUntilOutTime() {
		Load("ingame");
		Play("click Easy");
		Sort(true, 10);
		Play("wait 0.1");
		Assert.NotNull(Find("CheatIndicator"));
		Assert.True(Find("RobotHeadSide").GetComponent<SpriteRenderer>().enabled);
		Play("wait 2.5");
		Assert.Equal(0f, Meter());
		Play("wait 1");
		Assert.Null(Find("CheatIndicator"));
		Assert.True(Find("RobotHeadFront").GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void GuardOutsideForgivesAndLaughsForPlayersParty() {
		Load("ingame");
		Spawner().partyRatio = new float[] { 1f, 0f, 0f, 0f };
		Find("Guard").GetComponent<Guard>().out_time = 5f;
		Play("click Easy");
		Sort(true, 11);
		Play("wait 0.1");
		Assert.NotNull(Find("Audio: hehe"));
		Sort(false);
		Play("wait 0.1");
		Assert.Equal(0.5f, Meter());
		Assert.Null(Find("Audio: incorrect"));
	}

	[Fact]
	public void FourWrongPapersLoadScandal() {
		Load("ingame");
		Play("click Easy");
		// Three wrong sorts give 3 × -0.125 = -0.375.
		Sort(false, 3);
		Assert.Equal(-0.375f, Meter(), 4);
		Sort(false);
		// Application.LoadLevel only sets a pending name, which Engine.Frame builds at its end, so
		// Headline exists after the single frame of that key press.
		Assert.NotNull(Find("Headline"));
	}

	[Fact]
	public void LastPaperShowsElectionResultOfPartyRatios() {
		// PlayerPrefs outlive earlier tests, so every party count is zeroed first.
		for(int i = 0; i < 4; i++) PlayerPrefs.SetInt("party" + i, 0);
		Load("Win");
		Play("wait 0.02");
		Assert.Equal("Party 0: 0%\nParty 1: 0%\nParty 2: 0%\nParty 3: 0%\n", Find("WinText").GetComponent<GUIText>().text);
		Assert.Equal("0%", Find("VoteBar1Label").GetComponent<TextMesh>().text);
		Assert.Equal(0f, Find("VoteBar1Fill").transform.localScale.x);
		Load("ingame");
		Spawner().partyRatio = new float[] { 0.5f, 0.25f, 0.25f, 0f };
		Spawner().queueSize = 8;
		Play("click Easy");
		Sort(true, 8);
		Play("wait 3");
		Assert.Equal("Party 0: 50%\nParty 1: 25%\nParty 2: 25%\nParty 3: 0%\n", Find("WinText").GetComponent<GUIText>().text);
		Assert.Equal("25%", Find("VoteBar1Label").GetComponent<TextMesh>().text);
		// A 25% share gives this fill an x scale of 0.5.
		Assert.Equal(0.5f, Find("VoteBar1Fill").transform.localScale.x);
	}

	[Fact]
	public void PlayAgainBringsBackTheMenu() {
		Load("Scandal");
		Play("click PlayAgain", "wait 1");
		Assert.NotNull(Find("GameStarter"));
		Assert.Empty(Papers());
	}

	[Fact]
	public void OneMusicObjectPlaysEffectsNowOrQueued() {
		Load("ingame");
		// Loading twice and finding a single AudioHandler checks that a kept object is not
		// duplicated by the second build.
		Load("ingame");
		Play("wait 0.02");
		Assert.True(Assert.Single(Object.FindObjectsOfType<AudioHandler>()).GetComponent<AudioSource>().isPlaying);
		AudioHandler.PlayEffect("hehe", 0.5f);
		AudioSource hehe = Find("Audio: hehe").GetComponent<AudioSource>();
		Assert.True(hehe.isPlaying);
		// The clip comes from hehe.wav under Resources beside the build, and its length is read
		// from the file's header.
		Assert.Equal(1f, hehe.clip.length);
		AudioHandler.QueueEffect("correct");
		// A queued effect appears only after the next frame.
		Assert.Null(Find("Audio: correct"));
		Play("wait 0.02");
		Assert.NotNull(Find("Audio: correct"));
		Play("wait 1.1");
		Assert.Null(Find("Audio: hehe"));
	}

	[Fact]
	public void EffectsBlinkFlyAndSpin() {
		Load("ingame");
		Find("Whale").GetComponent<Whale>().spawnChance = 50f;
		GameObject cheat = Find("Guard").GetComponent<Guard>().cheat_indicator.gameObject;
		cheat.SetActive(true);
		Play("wait 0.1");
		Assert.True(cheat.GetComponent<Renderer>().enabled);
		Play("wait 0.4");
		// The indicator blinks: its renderer is on at 0.1 s and off by 0.5 s.
		Assert.False(cheat.GetComponent<Renderer>().enabled);
		Play("wait 0.6");
		Assert.True(Find("WhaleParticles").GetComponent<ParticleSystem>().isPlaying);
		Play("wait 3");
		Assert.False(Find("WhaleParticles").GetComponent<ParticleSystem>().isPlaying);
		Play("wait 1.1");
		Assert.True(Find("WhaleParticles").GetComponent<ParticleSystem>().isPlaying);
		Load("Scandal");
		Play("wait 0.5");
		// Compared to zero decimal places.
		Assert.Equal(900f, Find("Headline").transform.eulerAngles.z, 0);
		Play("wait 1");
		Assert.Equal(1f, Find("Headline").transform.localScale.x);
	}
}
