// The player's scenes: what Unity's scene files would hold, built in code. The board's options are
// what the menu would set in GLOBAL. Art is a blank placeholder: sprites are names only.
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Written to standard error together with the exception's message whenever Build throws, so
	/// every ArgumentException below ends with this text.
	/// </summary>
	public const string Usage =
		"usage: player SCENE [options]\n" +
		"  board   [--player1 NAME] [--player2 NAME] [--face1 1-5] [--face2 1-5] [--theme 1-6] [--single] [--sound-off] [--ipad]\n" +
		"  target  [--iphone]\n" +
		"  adtest\n" +
		"every scene: [--no-fill ogury|leadbolt] [--seed N]";

	/// <summary>
	/// Options that take the next argument as their value. Any option is accepted with any scene,
	/// and a scene ignores those it does not read: board never reads iphone.
	/// </summary>
	static readonly string[] valued = { "player1", "player2", "face1", "face2", "theme", "no-fill", "seed" };
	/// <summary>
	/// Options that stand alone; each is stored with an empty value, so only its presence counts.
	/// </summary>
	static readonly string[] flags = { "single", "sound-off", "ipad", "iphone" };

	/// <summary>
	/// Starts a new run with the scene built and active; returns the object that button presses go to.
	/// </summary>
	public static GameObject Build(params string[] args)
	{
		// args[0] names the scene, and the options start at args[1].
		if (args.Length == 0) throw new ArgumentException("no scene named");
		Dictionary<string, string> options = new Dictionary<string, string>();
		for (int i = 1; i < args.Length; i++)
		{
			// An argument without the leading dashes gets the empty name, which neither list
			// holds, so it throws. A valued option given as the last argument also throws. Given
			// twice, the later value wins.
			string name = args[i].StartsWith("--") ? args[i].Substring(2) : "";
			if (Array.IndexOf(flags, name) >= 0) options[name] = "";
			else if (Array.IndexOf(valued, name) >= 0 && i + 1 < args.Length) options[name] = args[++i];
			else throw new ArgumentException("unknown option: " + args[i]);
		}
		// Reset clears PlayerPrefs and both ad networks' NoFill, so every setting below must come
		// after it or it would be wiped.
		Engine.Reset();
		// Without --seed the seed is 1, so runs given the same commands draw the same numbers.
		UnityEngine.Random.InitState(Number(options, "seed", 1, int.MinValue, int.MaxValue));
		string noFill = options.ContainsKey("no-fill") ? options["no-fill"] : "";
		if (noFill != "" && noFill != "ogury" && noFill != "leadbolt") throw new ArgumentException("--no-fill takes ogury or leadbolt");
		// At most one network can lack ads, since noFill holds a single name.
		WPresage.Ads.NoFill = noFill == "ogury";
		AppTrackerAndroid.NoFill = noFill == "leadbolt";
		switch (args[0])
		{
			case "board": return Board(options);
			case "target": return Target(options);
			case "adtest": return AdTest();
			default: throw new ArgumentException("unknown scene: " + args[0]);
		}
	}

	/// <summary>
	/// A missing option gives the fallback without any range check. A given one must parse and lie
	/// within min to max inclusive: --face1 7 throws "--face1 takes a number from 1 to 5".
	/// </summary>
	static int Number(Dictionary<string, string> options, string name, int fallback, int min, int max)
	{
		if (!options.ContainsKey(name)) return fallback;
		int value;
		if (!int.TryParse(options[name], out value) || value < min || value > max)
			throw new ArgumentException("--" + name + " takes a number from " + min + " to " + max);
		return value;
	}

	static GameObject Board(Dictionary<string, string> options)
	{
		GLOBAL.strFirstPlayerName = options.ContainsKey("player1") ? options["player1"] : "Player 1";
		// In single-player the second name defaults to "Computer" unless --player2 is given.
		GLOBAL.strSecondPlayerName = options.ContainsKey("player2") ? options["player2"] : (options.ContainsKey("single") ? "Computer" : "Player 2");
		GLOBAL.player1Face = Number(options, "face1", 1, 1, 5);
		GLOBAL.player2Face = Number(options, "face2", 2, 1, 5);
		// The defaults, 1 and 2, differ, but --face2 1 given alone would match face1 and throw.
		if (GLOBAL.player1Face == GLOBAL.player2Face) throw new ArgumentException("the two faces must differ");
		GLOBAL.selectedTheme = Number(options, "theme", 1, 1, 6);
		GLOBAL.isSinglePlayer = options.ContainsKey("single");
		GLOBAL.isIpad = options.ContainsKey("ipad");
		// SoundManager.isSoundOn reads 0 under this key as off. Without the flag the key is absent
		// after Reset, so sound is on.
		if (options.ContainsKey("sound-off")) PlayerPrefs.SetInt(GLOBAL.kIsSoundOnOffKey, 0);

		MainCamera();
		GameObject sounds = new GameObject("SoundManager");
		// The names of these children are what SoundManager looks up with FindChild when it plays
		// a sound, for example "background" and "box complete".
		foreach (string name in new[] { "background", "box complete", "dot1", "dot2", "dot3", "dot4", "dot5", "dot6", "game draw", "you win 3", "you lose 2" })
			Child(sounds, name, 0, 0).AddComponent<AudioSource>();
		sounds.AddComponent<SoundManager>();
		for (int theme = 1; theme <= 6; theme++)
		{
			GameObject bg = Place(new GameObject("bg" + theme), 20, 24);
			bg.AddComponent<SpriteRenderer>();
			bg.AddComponent<BGManager>();
		}
		string[] buttons = { "MenuButton", "resetButton", "TutorialBtn", "RedPlayer", "BluePlayer", "player1Icon", "player2Icon", "TurnBox" };
		// The buttons form a row at y 45: i = 0 is at x 4 and i = 7 at x 32. Their sprite name
		// stays null, so Show prints no sprite for them.
		for (int i = 0; i < buttons.Length; i++) Sprite(null, buttons[i], null, 4 + 4 * i, 45);
		GameObject toggle = Place(new GameObject("ToggleButton (1)"), 36, 45);
		toggle.AddComponent<tk2dUIToggleButton>();
		Sprite(toggle, "OnState", null, 0, 0);
		Sprite(toggle, "OffState", null, 0, 0);

		GameObject board = new GameObject("GamePlay");
		// While the object is inactive, AddComponent runs no Awake or OnEnable. GamePlay's
		// therefore wait until SetActive(true) below, after every field is filled.
		board.SetActive(false);
		GamePlay game = board.AddComponent<GamePlay>();
		// Each array holds one entry per theme, at index theme - 1.
		game.dotArray = new GameObject[6];
		game.blueLineArray = new GameObject[6];
		game.redLineArray = new GameObject[6];
		for (int theme = 1; theme <= 6; theme++)
		{
			// Engine.Prefab keeps prefabs out of the scene, so they are never updated or shown
			// themselves. The DotInfo and BoxCollider added here are carried to each copy that
			// Instantiate makes.
			game.dotArray[theme - 1] = Prefab("themeDot" + theme);
			game.dotArray[theme - 1].AddComponent<DotInfo>();
			game.dotArray[theme - 1].AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
			game.blueLineArray[theme - 1] = Prefab("blueEdge" + theme);
			game.redLineArray[theme - 1] = Prefab("redEdge" + theme);
		}
		game.face1Prefab = Prefab("face1Box");
		game.face2Prefab = Prefab("face2Box");
		game.face3Prefab = Prefab("face3Box");
		game.face4Prefab = Prefab("face4Box");
		game.face5Prefab = Prefab("face5Box");
		game.bigBlue = Sprite(null, "bigBlue", null, 0, 0);
		game.bigRed = Sprite(null, "bigRed", null, 0, 0);
		game.bigBlue.SetActive(false);
		game.bigRed.SetActive(false);
		game.playerturn = Sprite(null, "playerturn", null, 20, 41);
		game.BluePlrCounter = Text("BluePlrCounter", 4, 41);
		game.RedPlrCounter = Text("RedPlrCounter", 36, 41);
		game.player1Name = Text("player1Name", 4, 38);
		game.player2Name = Text("player2Name", 36, 38);
		game.gamePlay = Sprite(null, "gamePlay", "board", 20, 16);
		game.tutorial = Sprite(null, "tutorial", "tutorial", 20, 16);
		game.tutorial.SetActive(false);
		game.soundButton = toggle;
		game.gameWon = Place(new GameObject("gameWon"), 20, 0);
		// Positions are relative to gameWon: local (0, 100) under (20, 0) puts finalDialog at
		// world (20, 100).
		GameObject finalDialog = Child(game.gameWon, "finalDialog", 0, 100);
		game.congDialog = Sprite(finalDialog, "congDialog", "dialog", 0, 0);
		Sprite(game.congDialog, "playerFace", null, 0, 2).AddComponent<MeshRenderer>();
		Sprite(game.congDialog, "message", null, 0, -2);
		game.BtnFinal = Sprite(finalDialog, "BtnFinal", "okButton", 0, -5);
		game.initialpos1 = Place(new GameObject("initialpos1"), 5, 25).transform;
		game.initialpos2 = Place(new GameObject("initialpos2"), 5, 21.2f).transform;
		// This runs GamePlay's Awake and OnEnable; its Start follows on the first Engine.Frame.
		board.SetActive(true);
		return board;
	}

	static GameObject Target(Dictionary<string, string> options)
	{
		// Without --iphone the platform stays the LinuxPlayer that Reset sets.
		if (options.ContainsKey("iphone")) Application.platform = RuntimePlatform.IPhonePlayer;
		MainCamera();
		GameObject target = Place(new GameObject("target"), 10, 10);
		target.AddComponent<BoxCollider>();
		target.AddComponent<MeshRenderer>();
		MoveSimple mover = target.AddComponent<MoveSimple>();
		mover.speed = 3f;
		mover.rotateSpeed = 10f;
		return target;
	}

	/// <summary>
	/// The only options that apply here are the ones Build itself reads, --no-fill and --seed.
	/// </summary>
	static GameObject AdTest()
	{
		GameObject screen = new GameObject("AdTest");
		TestGPA test = screen.AddComponent<TestGPA>();
		test.text = screen.AddComponent<Text>();
		return screen;
	}

	static void MainCamera()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>();
	}

	/// <summary>
	/// localPosition equals the world position only while the object has no parent.
	/// </summary>
	static GameObject Place(GameObject o, float x, float y)
	{
		o.transform.localPosition = new Vector3(x, y, 0f);
		return o;
	}

	static GameObject Child(GameObject parent, string name, float x, float y)
	{
		GameObject child = new GameObject(name);
		if (parent != null) child.transform.parent = parent.transform;
		return Place(child, x, y);
	}

	/// <summary>
	/// A null sprite name leaves spriteName null, so Show lists the object without a sprite.
	/// </summary>
	static GameObject Sprite(GameObject parent, string name, string sprite, float x, float y)
	{
		GameObject o = Child(parent, name, x, y);
		o.AddComponent<tk2dSprite>().SetSprite(sprite);
		return o;
	}

	/// <summary>
	/// Text meshes are always made at the top level, with no parent.
	/// </summary>
	static tk2dTextMesh Text(string name, float x, float y)
	{
		return Child(null, name, x, y).AddComponent<tk2dTextMesh>();
	}

	static GameObject Prefab(string name)
	{
		GameObject prefab = Engine.Prefab(name);
		// Show skips objects that have no renderer, sprite or text. The renderer added here is
		// copied into every instance, so the copies get listed.
		prefab.AddComponent<MeshRenderer>();
		return prefab;
	}
}
