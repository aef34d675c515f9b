// Runs the game as the start joins it: the example's scenes and commands, fresh for each test.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static void Start () {
		Host.Reset();
		Program.Start();
	}

	public static void Run (params string[] lines) {
		foreach (string line in lines) Program.Run(line);
	}

	// Menu, levels, then the game at that level, paused on its first tutorial panel; the levels
	// before it are saved as ended, so it is open.
	public static gGame Level (int n) {
		Start();
		PlayerPrefs.SetInt("pelevel", n - 1);
		Run("click Menu LoadLevels", "frames 2", "click Levels LoadGame " + n, "frames 2");
		return Get<gGame>("Camera");
	}

	// The panels closed and the game running, as the player's buttons do.
	public static gGame Drive (int n = 1) {
		gGame game = Level(n);
		Run("click TutorialPanel1 SetActive false", "click PanelLevel SetActive false", "click Camera SetPause false");
		return game;
	}

	public static T Get<T> (string name) where T : Component { return Host.Find(name).GetComponent<T>(); }
	public static GameObject Find (string name) { return Host.Find(name); }
	public static string Text (string name) { return Get<Text>(name).text; }
	public static bool Active (string name) { return Host.Find(name).activeSelf; }
	public static int Logged (string line) { return Host.log.Count(l => l == line); }
	public static string At (Vector3 p) { return p.x + " " + p.y + " " + p.z; }
	public static void Near (float expected, float actual, float within = 0.01f) { Assert.InRange(actual, expected - within, expected + within); }
}
