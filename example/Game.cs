// The start: the host's part for the game's scripts. It registers the "splash" and "main" scenes with
// the objects an editor would hold (art is blank), loads "splash", then reads commands, one a line,
// and prints a status line after each (README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game {
	/// <summary>
	/// Runs the whole game on standard input: Start builds and loads the splash scene, then each
	/// line goes to Command, which also prints one status line, until input ends or
	/// Application.Quit sets Engine.quit.
	/// </summary>
	public static void Main () {
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) Command (line);
	}

	/// <summary>
	/// With inScene false the object stays out of Engine.objects, so the driver never sends it
	/// messages, physics skips it, and Find and the status line don't see it; Instantiate copies
	/// such an object into the scene.
	/// </summary>
	static GameObject Make (string name, float x = 0, float y = 0, bool inScene = true) {
		var go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, 0);
		if (inScene) Engine.objects.Add (go);
		return go;
	}

	static GameObject Prefab (string name, float x = 0, float y = 0) => Make (name, x, y, false);

	/// <summary>
	/// The clickable rect is 100 by 100 pixels from (x, y): the leader button at 1180, 620 covers
	/// 1180–1280 by 620–720, which the tests' tap at 1230 670 falls inside.
	/// </summary>
	static T Button<T> (string name, float x, float y) where T : Component, new() {
		var go = Make (name);
		var texture = go.AddComponent<GUITexture> ();
		texture.min = new Vector2 (x, y);
		texture.max = new Vector2 (x + 100, y + 100);
		return go.AddComponent<T> ();
	}

	/// <summary>
	/// Walks scene objects in list order, inactive ones included, and gives null when none carries
	/// a T.
	/// </summary>
	public static T Find<T> () where T : Component => Engine.objects.SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();

	public static void Start () {
		// Makes float.Parse and the 0.00 formats use a dot on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Engine.Load keeps statics, so they are reset here; this lets Start be called again for a
		// fresh game.
		Engine.quit = false;
		Engine.scenes.Clear ();
		PlayerPrefs.data.Clear ();
		Time.time = 0;
		Time.timeScale = 1;

		// Prefabs are built once per Start and captured by the main builder, so every load of main
		// reuses them while every object made inside the builder is new.
		var crate = Prefab ("crate");
		crate.tag = "blue";
		crate.AddComponent<Rigidbody2D> ();
		crate.AddComponent<BoxCollider2D> ();
		crate.AddComponent<AudioSource> ();
		var b = crate.AddComponent<blue> ();
		b.speed = 2;
		b.effect = Prefab ("crateeffect").transform;
		b.cratehit = new AudioClip { name = "cratehit" };
		var gameover = Prefab ("toucheffect");
		gameover.AddComponent<Animation> ();
		float[] xs = { 0, -1, 0, 0.5f, -1, 0, -0.5f };
		var levels = new Transform[7];
		for (int i = 0; i < 7; i++) {
			var level = Prefab ("level" + i, xs[i], -2);
			level.AddComponent<BoxCollider2D> ().size = new Vector2 (3, 0.5f);
			// Levels 1 and 4 get pingpong, 2 and 5 get rotatescript, and 0, 3 and 6 get neither;
			// level 1, at x -1, gets pointB (1, -2).
			if (i % 3 == 1) level.AddComponent<pingpong> ().pointB = new Vector2 (xs[i] + 2, -2);
			if (i % 3 == 2) level.AddComponent<rotatescript> ().pos = new Vector2 (xs[i], -3);
			levels[i] = level.transform;
		}

		// The list index is the build index: splash is 0 and main is 1, which Load and LoadLevel
		// by name both rely on.
		Engine.scenes.Add (("splash", () => Make ("splash").AddComponent<splash> ()));
		Engine.scenes.Add (("main", () => {
			var cam = Make ("Main Camera");
			cam.tag = "MainCamera";
			var camera = cam.AddComponent<Camera> ();
			camera.orthographicSize = 5;
			camera.aspect = 16f / 9;
			var follow = cam.AddComponent<camerafollow> ();
			follow.player = Make ("followpoint").AddComponent<followpoint> ().transform;
			follow.wallL = Make ("wallL").transform;
			follow.wallR = Make ("wallR").transform;
			follow.startPos = Make ("spawn").transform;
			var getready = Make ("getready");
			getready.AddComponent<Animation> ();
			var m = Make ("main").AddComponent<main> ();
			m.prefab = crate.transform;
			m.startpos = follow.startPos;
			m.levels = levels;
			m.scoret = Make ("score").AddComponent<GUIText> ();
			m.tap = Make ("tap").transform;
			m.getready = getready.AddComponent<EffectManager> ();
			m.backpic = Prefab ("backdrop").transform;
			var f = Make ("floor", 0, -5.5f).AddComponent<floor> ();
			f.gameObject.AddComponent<BoxCollider2D> ().size = new Vector2 (40, 1);
			f.collisioeffect = Prefab ("floorhit").transform;
			f.toucheffect = gameover.AddComponent<EffectManager> ();
			f.c = Make ("gameover").AddComponent<Canvas> ();
			f.c.gameObject.SetActive (false);
			f.scoreBoard = Make ("scoreboard").transform;
			f.score = Make ("finalscore").AddComponent<Text> ();
			f.bestscore = Make ("bestscore").AddComponent<Text> ();
			f.playername = Make ("playername").AddComponent<Text> ();
			f.scoret = m.scoret;
			Button<leader> ("leader", 1180, 620);
			Button<logingplus> ("login", 1080, 620);
			Make ("googleservices").AddComponent<googleservicescript> ();
			Make ("highscores").AddComponent<highscoremanager> ();
		}));
		// Awake is sent here; Start and Update wait for the first frame, which only a command
		// runs.
		Engine.Load (0);
	}

	public static void Command (string line) {
		// Splits once, so the argument keeps its spaces: "tap 500 300" gives "500 300".
		var words = line.Split (' ', 2);
		var arg = words.Length > 1 ? words[1] : "";
		// An unknown command word falls through and only prints the status.
		switch (words[0]) {
		case "wait":
			// Runs seconds × 60 frames, rounded: "wait 2.48" runs 149.
			Engine.Run (float.Parse (arg));
			break;
		case "key":
			// Enum.Parse is case-sensitive and throws on a name outside KeyCode; the key lasts
			// only the one frame run next.
			Input.keys.Add (Enum.Parse<KeyCode> (arg));
			Engine.Frame ();
			break;
		case "tap":
			var xy = arg.Split (' ');
			Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2 (float.Parse (xy[0]), float.Parse (xy[1])) } };
			Engine.Frame ();
			break;
		case "type":
			Find<floor> ().playername.text = arg;
			break;
		case "press":
			// GetMethod sees only public methods: the name goes to floor when floor declares it
			// publicly, otherwise to main.
			Component target = typeof (floor).GetMethod (arg) != null ? Find<floor> () : Find<main> ();
			target.GetType ().GetMethod (arg).Invoke (target, null);
			Engine.Frame ();
			break;
		}
		var score = Find<GUIText> ();
		var canvas = Find<Canvas> ();
		// Crate clones are the scene objects tagged blue; they are listed in scene order with two
		// decimals, and the prefab is never among them.
		var crates = Engine.objects.Where (o => o.tag == "blue").Select (o => $"({o.transform.position.x:0.00},{o.transform.position.y:0.00})");
		Console.WriteLine ($"scene={Engine.scenes[Application.loadedLevel].name} gamestatus={main.gamestatus}"
			+ $" score={(score != null && score.enabled ? score.text : "-")} crates=[{string.Join (" ", crates)}]"
			+ $" camera={(Camera.main == null ? "-" : Camera.main.transform.position.y.ToString ("0.00"))} timeScale={Time.timeScale}"
			+ $" canvas={canvas != null && canvas.gameObject.activeSelf} prefs={{{string.Join (",", PlayerPrefs.data.Select (p => p.Key + "=" + p.Value))}}}");
	}
}
