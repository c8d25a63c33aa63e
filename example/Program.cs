// The host's part, not Unity: builds the scenes in code, wires the fields that the Inspector would, and turns
// commands (run N [a] [d], esc, click play|exit|menu) into keys, frames and button clicks; prints the state after each.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Registers the scene builders, opens Menu and prints its state, then reads one command per
// console line until input ends or Application.Quit sets quitting, printing the state after each.
// Host.Do turns a command into Input keys, Engine.Frame calls or a stored click handler. The Menu
// and Level builders create the objects, and State reports them in the order they were created, so
// the order of calls in a builder is the order a test must match. onClick is filled by Click while
// a scene is built and read by Do.
Host.Register();
Engine.Open("Menu");
Console.WriteLine(Host.State());
string line;
while (!Application.quitting && (line = Console.ReadLine()) != null)
	Console.WriteLine(Host.Do(line));

public static class Host
{
	static readonly Dictionary<GameObject, Action> onClick = new();

	public static void Register()
	{
		Engine.Scenes["Menu"] = Menu;
		foreach (var level in new[] { "Level01", "Level02", "Level03", "Level04" })
			Engine.Scenes[level] = Level;
	}

	public static string Do(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			// A missing or non-integer count fails this guard and falls out of the switch, as
			// unknown commands do, so no frame runs and only the state is printed. Words after the
			// count are key names held on every frame; for example, "run 10 a" holds a for ten
			// frames.
			case "run" when words.Length > 1 && int.TryParse(words[1], out var frames):
				Input.held = new HashSet<string>(words.Skip(2));
				for (int i = 0; i < frames; i++)
					Engine.Frame();
				// Cleared so that held keys do not carry into later esc or click frames.
				Input.held.Clear();
				break;
			case "esc":
				// Engine.Frame clears pressed at its end, so exactly one frame's Update sees
				// Escape.
				Input.pressed.Add(KeyCode.Escape);
				Engine.Frame();
				break;
			case "click" when words.Length > 1:
				// The lookup takes the first object with that name; a missing object or a hidden
				// button still advances one frame.
				var button = Engine.Objects.Find(o => o.name == words[1])?.GetComponent<Button>();
				if (button != null && button.enabled)
					onClick[button.gameObject]();
				// This frame lets a LoadScene from the handler take effect, because Engine loads a
				// pending scene only at the end of a frame.
				Engine.Frame();
				break;
		}
		return State();
	}

	public static string State()
	{
		// Each component gives at most one entry. An owner of a Rigidbody or Chase shows its
		// position, an enabled Text shows its text in quotes, an enabled Image or Button or an
		// enabled, playing Animation shows its name, and a playing AudioSource adds "plays".
		var state = new List<string> { SceneManager.GetActiveScene().name, "timeScale " + Time.timeScale, Cursor.visible ? "cursor shown" : "cursor hidden" };
		foreach (var o in Engine.Objects)
			foreach (var c in o.components)
				if (c is Rigidbody || c is Chase)
					state.Add(o.name + " " + o.transform.position);
				else if (c is Text { enabled: true } text)
					state.Add($"{o.name} \"{text.text}\"");
				else if (c is Image or Button && ((Behaviour)c).enabled || c is Animation { enabled: true, isPlaying: true })
					state.Add(o.name);
				else if (c is AudioSource { isPlaying: true })
					state.Add(o.name + " plays");
		return string.Join(" | ", state);
	}

	/// <summary>
	/// The GameObject constructor adds itself to Engine.Objects, so every Make call becomes part of
	/// the loaded scene.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged") =>
		new(name) { tag = tag, transform = { position = new Vector3(x, y, 0) } };

	// an object with one component; a text shows its name, and UI that a script shows later starts hidden
	static T Add<T>(string name, bool enabled = true) where T : Behaviour, new()
	{
		var c = Make(name).AddComponent<T>();
		c.enabled = enabled;
		if (c is Text text)
			text.text = name;
		return c;
	}

	/// <summary>
	/// Engine treats each collider as an axis-aligned box of this size, centred on the object's
	/// position.
	/// </summary>
	static GameObject Box(string name, string tag, float x, float y, Vector3 size)
	{
		var o = Make(name, x, y, tag);
		o.AddComponent<BoxCollider>().size = size;
		return o;
	}

	static Rigidbody Body(GameObject o) // one that gravity leaves alone
	{
		var rb = o.AddComponent<Rigidbody>();
		rb.useGravity = false;
		return rb;
	}

	/// <summary>
	/// The factory receives the button's own object, so the script that handles the click is added
	/// beside the button.
	/// </summary>
	static Button Click(string name, bool shown, Func<GameObject, Action> handler)
	{
		var button = Add<Button>(name, shown);
		onClick[button.gameObject] = handler(button.gameObject);
		return button;
	}

	static AudioSource Music()
	{
		var music = Add<AudioSource>("Music");
		music.Play(); // Play On Awake
		return music;
	}

	static void Menu()
	{
		Add<cursor>("Cursor");
		var cinematic = Make("Cinematic", -10.5f, 2.45f).AddComponent<Cinematic>();
		cinematic.rb = Body(cinematic.gameObject);
		cinematic.music = Music();
		Click("play", true, o => o.AddComponent<buttonpress>().Letsgo);
		Click("exit", true, o => o.AddComponent<Exit>().exit);
	}

	static void Level() // one track serves all four levels
	{
		Add<cursor>("Cursor");
		Add<StopMusic>("StopMusic").Level = Music();
		var unit = new Vector3(1, 1, 1);
		// The track is 310 wide and centred at x 150, so it spans x -5 to 305 and z -5 to 5, with
		// its top at y 0.5. The player made at y 1 is a unit box resting on it.
		Box("Track", "Untagged", 150, 0, new Vector3(310, 1, 10));
		Box("Ramp", "Ramp", 50, 0.6f, new Vector3(2, 0.2f, 10));
		Box("Obstacle", "Obstacle", 100, 1, unit);
		var moving = Box("MovingPart", "Obstacle", 200, 1, unit);
		moving.AddComponent<movingpart>().rb = Body(moving);
		var ending = Box("Ending", "Ending", 300, 1, new Vector3(2, 2, 10));

		var player = Make("Player", 0, 1);
		var movement = player.AddComponent<Movement>();
		var fall = player.AddComponent<Fall>();
		var collision = player.AddComponent<PlayerCollision>();
		player.AddComponent<Ending>();
		var score = Add<Text>("Score");
		// This Rigidbody keeps gravity, unlike the ones made by Body, so the player drops once it
		// leaves the track.
		movement.rb = player.AddComponent<Rigidbody>();
		movement.Fade = Add<Image>("Fade", false);
		movement.score = score;
		movement.Paused = Add<Text>("Paused", false);
		movement.Exit = Add<Image>("ExitImage", false);
		movement.exit = Click("menu", false, o => o.AddComponent<Main_menu>().MainMenu);
		movement.ExiT = Add<Text>("Main Menu", false);
		fall.movement = collision.movement = movement;
		fall.ded = Add<AudioSource>("ded");
		fall.fell = Add<AudioSource>("fell");
		collision.hasdied = fall;
		Add<Chase>("Camera").playerpos = player.transform;
		var counter = Add<Score>("ScoreCounter");
		counter.text = score;
		counter.playerpos = player.transform;

		// A single Panel is shared by GameEnding and Level_Complete.
		var panel = Add<Image>("Panel", false);
		var gameEnding = Add<GameEnding>("GameEnding");
		gameEnding.Score = score;
		gameEnding.YouDied = Add<Text>("You Died", false);
		gameEnding.BestScore = Add<Text>("Score:", false);
		gameEnding.score = Add<Text>("FinalScore", false);
		gameEnding.Panel = panel;
		gameEnding.end = ending.GetComponent<BoxCollider>();
		var complete = Add<Level_Complete>("LevelComplete");
		complete.Score = score;
		complete.Complete = Add<Text>("Complete", false);
		complete.Panel = panel;
		complete.PanelWhite = Add<Animation>("PanelWhite", false);
		var win = Make("WinCinematic", 300, 5);
		win.AddComponent<WinCinematic>().rb = Body(win);
	}
}
