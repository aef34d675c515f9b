// A level from its start to its end.
using UnityEngine;
using Xunit;
using static Play;

public class GameTests
{
	[Fact]
	public void LevelStartsFromTheSavedLevel () {
		// Level 2 is reached through the menu with level 1 saved as ended, so only the Level2 root
		// is active.
		gGame game = Level(2);
		Assert.True(Active("Level2"));
		Assert.False(Active("Level1"));
		Assert.Equal("LEVEL 2", Text("Title"));
		// The short tutorial text shown for level 2 is entry 1 of the game's tutorial strings.
		Assert.Equal(game.tutStr[1], Text("TxtSh"));
		Assert.True(Active("TutorialPanel1"));
		Assert.StartsWith("Pick up your first passenger. You have 7", Text("TutorialPanel1"));
		// The game starts frozen at a time scale of 0 while the first tutorial panel is up.
		Assert.Equal(0, Time.timeScale);
		Transform pickup = Get<Arrow>("arrow").tar;
		// The arrow's current target shows its mod child; the ride test later checks this child
		// switching off when the target moves on.
		Assert.True(pickup.FindChild("mod").gameObject.activeSelf);
		Transform car = Find("car4").transform;
		// Finds the stop lying exactly one unit below the taxi; the vector equality is exact, so
		// any other offset finds nothing.
		GameObject stop = System.Array.Find(game.sto, s => s.transform.position + new Vector3(0, 1, 0) == car.position);
		Assert.NotEqual(pickup.gameObject, stop);
		// The taxi faces opposite that stop: a stop at yaw 90 gives 90 + 180 = 270, and Repeat
		// wraps a stop at 270 from 450 back to 90.
		Near(Mathf.Repeat(stop.transform.eulerAngles.y + 180, 360), car.eulerAngles.y);
	}

	// The passenger boards the stopped taxi, then the ride starts toward another stop.
	static Transform Pickup (gGame game) {
		// The taxi is set upright and dropped 5 units on the −x side of the pickup and 1 up; ten
		// frames spawn the passenger, forty more let it board, and the pickup is returned for
		// comparison.
		Transform pickup = Get<Arrow>("arrow").tar;
		Run("rotate car4 0 0 0", "place car4 " + At(pickup.position + new Vector3(-5, 1, 0)), "frames 10");
		Assert.NotNull(Find("Passenger(Clone)"));
		Run("frames 40");
		return pickup;
	}

	[Fact]
	public void PassengerBoardsAndTheRideStarts () {
		gGame game = Drive();
		// The timer is read before boarding so its gain can be measured.
		int time = game.p_Time;
		Transform pickup = Pickup(game);
		Assert.Null(Find("Passenger(Clone)"));
		Assert.Equal(1, game.curPP);
		Transform target = Get<Arrow>("arrow").tar;
		// After boarding, the arrow moves to a different stop flagged as the ride's end, and the
		// marker moves with it.
		Assert.NotEqual(pickup, target);
		Assert.False(pickup.FindChild("mod").gameObject.activeSelf);
		Assert.True(target.FindChild("mod").gameObject.activeSelf);
		Assert.True(target.GetComponent<Sto>().isEnd);
		// Boarding adds more than 35 to the timer even though 50 frames pass.
		Assert.True(game.p_Time > time + 35);
		Assert.True(Active("TutorialPanel2"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void DeliveryPaysAndStartsTheNextMission () {
		gGame game = Drive();
		Pickup(game);
		Transform target = Get<Arrow>("arrow").tar;
		// The second tutorial panel and the pause are cleared first, since a time scale of 0 would
		// freeze the delivery; the taxi then lands 1 up and 1 along z from the target.
		Run("click TutorialPanel2 SetActive false", "click Camera SetPause false", "place car4 " + At(target.position + new Vector3(0, 1, 1)), "frames 10");
		Assert.Equal("Your cash: 10$", Text("TextCash"));
		Assert.Equal(1, Logged("mission closed"));
		Assert.True(Active("TutorialPanel3"));
		Assert.False(target.GetComponent<Sto>().isEnd);
		// One more frame is needed before the standing passenger exists; it stands 1.5 units below
		// the target.
		Run("frames 1");
		GameObject standing = Find("StandingPassenger(Clone)");
		Assert.Equal(target.position + new Vector3(0, -1.5f, 0), standing.transform.position);
		Assert.Equal("Idle_Combat_Base", standing.GetComponent<Animation>().playing);
	}

	[Fact]
	public void TimerCountsDownAndLosesOnceAtZero () {
		gGame game = Drive();
		Run("place car4 58.5 1 68.7", "frames 5");
		// Five frames in, the clock still reads in the seventies.
		Assert.Matches(@"^Time: 7\d:\d+$", Text("TextTime"));
		// The minimap maps world x and z as x / 5.85 and z / 6.87 + 8: the taxi at 58.5, 68.7
		// gives 10 and 10 + 8 = 18, and the target marker follows the same rule.
		Assert.Equal(new Vector2(10, 18), game.car.anchoredPosition);
		Vector3 target = Get<Arrow>("arrow").tar.position;
		Assert.Equal(new Vector2(target.x / 5.85f, target.z / 6.87f + 8), game.cartar.anchoredPosition);
		// 4000 frames run the timer out.
		Run("frames 4000");
		Assert.True(Active("PanelLose"));
		// Twenty more unpaused frames show the loss is logged once, not once per frame at zero.
		Run("click Camera SetPause false", "frames 20");
		Assert.Equal(1, Logged("losed level:"));
	}

	// Level 2 needs two stations; the stars come from the time left.
	[Fact]
	public void StationsCountUpToAWin () {
		gGame game = Drive(2);
		// The taxi is set moving, then placed on the two stations in turn.
		Run("touch 938 100", "frames 3", "place car4 20 1 -20", "frames 2");
		Assert.Equal("Station: 1/2", Text("TextLaps"));
		Assert.False(Active("PanelWin"));
		Run("place car4 -20 1 -20", "frames 2");
		Assert.Equal("Station: 2/2", Text("TextLaps"));
		Assert.Equal(1, Logged("ad asked for"));
		Assert.True(Active("PanelWin") && !Active("PanelGame"));
		Assert.Equal(0, Time.timeScale);
		// Both the current and the ended level are saved as 2.
		Assert.Equal(2, PlayerPrefs.GetInt("pclevel"));
		Assert.Equal(2, PlayerPrefs.GetInt("pelevel"));
		// The stars follow the bands tested below: more than 70 time left gives 2, otherwise 1.
		Assert.Equal(game.p_Time > 70 ? 2 : 1, PlayerPrefs.GetInt("lvl2"));
	}

	[Fact]
	public void StarsFollowTheTimeBandsAndKeepTheBest () {
		gGame game = Drive();
		// Bands traced: 50 gives 0, 51 and 70 give 1, 71 and 100 give 2, 101 gives 3; the final 60
		// would give 1, but the saved 3 is not replaced by the lower result.
		int[] times = { 50, 51, 70, 71, 100, 101, 60 };
		int[] stars = { 0, 1, 1, 2, 2, 3, 3 };
		for (int i = 0; i < times.Length; i++) {
			game.p_Time = times[i];
			game.Win();
			Assert.Equal(stars[i], PlayerPrefs.GetInt("lvl1"));
		}
	}

	[Fact]
	public void TaxiOnItsSideLosesOnce () {
		Drive();
		// Rolling the taxi 90 degrees about z puts it on its side; two frames are enough to lose.
		Run("rotate car4 0 0 90", "frames 2");
		Assert.True(Active("PanelLose"));
		Assert.False(Active("PanelGame"));
		Assert.Equal(0, Time.timeScale);
		// Thirty more unpaused frames still leave a single loss in the log.
		Run("click Camera SetPause false", "frames 30");
		Assert.Equal(1, Logged("losed level:"));
	}

	[Fact]
	public void PauseResumeAndSceneButtons () {
		gGame game = Drive();
		Run("click Camera SetPause true");
		Assert.True(game.isPaused() && Time.timeScale == 0);
		Run("click Camera SetPause false");
		Assert.True(!game.isPaused() && Time.timeScale == 1);
		string[] buttons = { "LoadMenu", "LoadLevelsMenu", "ReloadLevel" };
		// Scene indices traced: LoadMenu goes to 0, LoadLevelsMenu to 1 and ReloadLevel to 2; each
		// pass restarts at level 1, and every button leaves time running at 1.
		for (int scene = 0; scene < 3; scene++) {
			Level(1);
			Run("click Camera " + buttons[scene], "frames 1");
			Assert.Equal(scene, Application.loadedLevel);
			Assert.Equal(1, Time.timeScale);
		}
		// Counted after the last pass, whose level load and reload both enter scene 2.
		Assert.Equal(2, Logged("scene 2"));
	}

	// The camera point beside the pickup is the one nearest the body; the other is nearer the camera.
	[Fact]
	public void RunningSomeoneOverLosesAfterTheDeathCamera () {
		gGame game = Drive();
		Transform pickup = Get<Arrow>("arrow").tar;
		// Positions are taken before the crash so the camera's move can be measured from them.
		Vector3 camera = Find("Camera").transform.position, point = Find("CamPoint2").transform.position;
		// The taxi starts 6 units on the −x side of the pickup moving +x at 10, so it reaches the
		// passenger within 25 frames.
		Run("place car4 " + At(pickup.position + new Vector3(-6, 1, 0)), "velocity car4 10 0 0", "frames 25");
		Assert.True(game.deathCam);
		Assert.Null(Find("Passenger(Clone)"));
		Assert.False(Active("PanelGame"));
		Assert.False(Active("PanelLose"));
		Transform cam = Find("Camera").transform, body = Find("Ragdoll(Clone)").transform;
		// The camera has moved more than 5 units closer to CamPoint2, along the straight line from
		// where it started (dot near 1), and it looks at the ragdoll.
		Assert.True((cam.position - point).magnitude < (camera - point).magnitude - 5);
		Near(1, Vector3.Dot((cam.position - camera).normalized, (point - camera).normalized));
		Near(1, Vector3.Dot(cam.forward, (body.position - cam.position).normalized));
		// The lose panel waits for 40 more frames of the death camera.
		Run("frames 40");
		Assert.True(Active("PanelLose"));
		Assert.Equal(1, Logged("losed level:"));
	}
}
