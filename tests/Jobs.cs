/*
 * Plays each job through Host.Do commands on the example scenes, then asserts on the State string
 * or on fields of objects found by name. xUnit makes a new instance for every test, so the
 * constructor re-registers the builders, resets timeScale to 1 and reopens Menu each time.
 * Parallel runs are turned off because Engine, Input, Time and Cursor are static and shared.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of shared/jobs.md, played through example/'s scenes and commands, then the rules.
public class Jobs
{
	public Jobs()
	{
		Host.Register();
		Time.timeScale = 1;
		Engine.Open("Menu");
	}

	/// <summary>
	/// This throws if no object has the name.
	/// </summary>
	static Transform Get(string name) => Engine.Objects.Find(o => o.name == name).transform;
	static Rigidbody Body => Get("Player").gameObject.GetComponent<Rigidbody>();
	static string FinalScore => Get("FinalScore").gameObject.GetComponent<Text>().text;

	static string Play(params string[] commands)
	{
		string state = "";
		foreach (var command in commands)
			state = Host.Do(command);
		return state;
	}

	/// <summary>
	/// Runs one frame at a time, for at most 300 frames (6 seconds at dt 0.02), until the death
	/// text shows. It returns the last state either way.
	/// </summary>
	static string Die(string state)
	{
		for (int i = 0; i < 300 && !state.Contains("You Died"); i++)
			state = Host.Do("run 1");
		return state;
	}

	/// <summary>
	/// The final score must equal the player's x, rounded. The 140 frames at timeScale 0.5 (dt
	/// 0.01) must leave the x speed unchanged, and 20 frames later the level must be running again
	/// with music.
	/// </summary>
	static void Dead(string state, string sound)
	{
		Assert.Matches($"^Level01 \\| timeScale 0.5 \\| cursor hidden \\| MovingPart [^|]*\\| Player [^|]*\\| {sound} plays \\| Camera [^|]*\\| Panel \\| You Died \"You Died\" \\| Score: \"Score:\" \\| FinalScore \"{Get("Player").position.x:0}\"", state);
		var speed = Body.velocity.x;
		Assert.StartsWith("Level01 | timeScale 0.5", Play("run 140"));
		Assert.Equal(speed, Body.velocity.x);
		Assert.StartsWith("Level01 | timeScale 1 | cursor hidden | Music plays", Play("run 20"));
	}

	[Fact]
	public void Menu()
	{
		Assert.StartsWith("Menu | timeScale 1 | cursor shown | Cinematic (-10.50, 2.45, 0.00) | Music plays", Host.State());
		// After 100 frames the cinematic must have moved from -10.50 to about -10.30. Once it is
		// moved far away, one frame must return it to the spawn point.
		Assert.Contains("Cinematic (-10.30", Play("run 100"));
		Get("Cinematic").position = new Vector3(900.5f, 0, 0);
		Assert.Contains("Cinematic (-10.50, 2.45, 0.00)", Play("run 1"));
	}

	[Fact]
	public void PlayButton()
	{
		// With timeScale 0, the click frame has a dt of 0, which skips physics but still runs
		// Update and the scene load.
		Time.timeScale = 0;
		Assert.StartsWith("Level01 | timeScale 1 | cursor hidden | Music plays", Play("click play"));
	}

	[Fact]
	public void Quit()
	{
		var output = new System.IO.StringWriter();
		System.Console.SetOut(output);
		Play("click exit");
		Assert.Equal("Exit", output.ToString().Trim());
		Assert.True(Application.quitting);
	}

	[Theory]
	[InlineData("Level01", 20)]
	[InlineData("Level02", 15)]
	[InlineData("Level03", 20)]
	[InlineData("Level04", 10)]
	public void AutoRun(string level, float force)
	{
		Engine.Open(level);
		Play("run 1");
		// Move adds force times dt at mass 1, so Level01's 20 gives 0.4 after one frame. At 120
		// the test expects no further push.
		Assert.Equal(force * 0.02f, Body.velocity.x, 4);
		Body.velocity = new Vector3(120, 0, 0);
		Play("run 1");
		Assert.Equal(120, Body.velocity.x);
	}

	[Fact]
	public void Steer()
	{
		Play("click play", "run 10 a");
		Assert.True(Body.velocity.z > 0);
		Play("run 20 d");
		Assert.True(Body.velocity.z < 0);
	}

	[Fact]
	public void HudAndCamera() =>
		Assert.Contains("Player (13.69, 1.00, 0.00) | Score \"14\" | Camera (9.19, 2.00, 0.00)", Play("click play", "run 58"));

	[Fact]
	public void Pause()
	{
		Play("click play", "run 50");
		// The 0.4 is one frame of Level01's push (20 × 0.02), which the test expects once the game
		// is unpaused.
		var speed = Body.velocity.x + 0.4f;
		Assert.Contains("timeScale 0 | cursor shown | MovingPart (200.00, 1.00, 2.75) | Player (10.61, 1.00, 0.00) | Fade | Paused \"Paused\" | ExitImage | menu | Main Menu \"Main Menu\" | Camera", Play("esc", "run 150"));
		Assert.Equal(0, Body.velocity.x);
		Assert.Contains("timeScale 1 | cursor hidden | Music plays | MovingPart (200.00, 1.00, 2.75) | Player (10.61, 1.00, 0.00) | Score \"11\" | Camera", Play("esc"));
		Assert.Equal(speed, Body.velocity.x, 3);
		Play("run 50");
		Assert.InRange(Get("MovingPart").position.z, -4, 4);
	}

	[Fact]
	public void PauseToMenu() =>
		Assert.StartsWith("Menu | timeScale 1 | cursor shown | Cinematic (-10.30", Play("click play", "esc", "click menu", "run 100"));

	[Fact]
	public void ObstacleDeath() => Dead(Die(Play("click play")), "ded");

	[Fact]
	public void FallDeath()
	{
		// Holding a for 30 frames steers the player off the side of the track, so it falls below
		// the track top and dies from the fall.
		var state = Die(Play("click play", "run 30 a"));
		Assert.InRange(Get("Player").position.y, 0, 0.5f);
		Dead(state, "fell");
	}

	[Fact]
	public void Ramp()
	{
		Play("click play");
		Get("Player").rotation = Quaternion.Euler(new Vector3(10, 20, 30));
		Play("run 120");
		Assert.Equal(new Vector3(0, 0, 0), Get("Player").rotation.eulerAngles);
	}

	[Theory]
	[InlineData("Level01", "Level02")]
	[InlineData("Level02", "Level03")]
	[InlineData("Level03", "Level04")]
	[InlineData("Level04", "Menu")]
	public void LevelComplete(string level, string next)
	{
		Engine.Open(level);
		Get("Player").position = new Vector3(295, 1, 0);
		Body.velocity = new Vector3(100, 0, 0);
		// At x 295 and a speed of 100, the player moves 2 units per frame and touches the end box
		// once x passes 298.5, within a few frames.
		Assert.Matches($"^{level} \\| timeScale 0.5 \\| cursor hidden \\| Music plays \\| MovingPart [^|]*\\| Player [^|]*\\| Camera [^|]*\\| Panel \\| Complete \"Complete\" \\| PanelWhite \\| WinCinematic", Play("run 5"));
		var speed = Body.velocity.x;
		Assert.Contains("WinCinematic (299.8", Play("run 190"));
		Assert.Equal(speed, Body.velocity.x);
		Assert.StartsWith(next + " | timeScale 1", Play("run 20"));
	}

	[Fact]
	public void MovingPart()
	{
		Play("click play");
		// Records MovingPart's z for 200 frames. The lowest point must lie near -4, with highs
		// near 4 both before and after it.
		var z = Enumerable.Range(0, 200).Select(i => { Host.Do("run 1"); return Get("MovingPart").position.z; }).ToList();
		var low = z.IndexOf(z.Min());
		Assert.InRange(z[low], -4, -3.5f);
		Assert.InRange(z.Take(low).Max(), 3.5f, 4);
		Assert.InRange(z.Skip(low).Max(), 3.5f, 4);
	}

	[Fact]
	public void Cursor()
	{
		Engine.Open("Level04");
		Assert.False(UnityEngine.Cursor.visible);
		Engine.Open("Menu");
		Assert.True(UnityEngine.Cursor.visible);
	}

	[Fact]
	public void SecondHitChangesNothing()
	{
		Die(Play("click play"));
		var score = FinalScore;
		// Puts the player onto MovingPart after death; the final score must not change.
		Get("Player").position = new Vector3(200, 1, Get("MovingPart").position.z);
		Play("run 1");
		Assert.Equal(score, FinalScore);
	}

	[Fact]
	public void NoCompleteAfterDeath()
	{
		Die(Play("click play"));
		Get("Player").position = new Vector3(295, 1, 0);
		Assert.DoesNotContain("Complete", Play("run 20"));
	}
}
