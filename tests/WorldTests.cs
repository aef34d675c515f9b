// The taxi, bots, traffic, walkers, pickups and the car's gauges.
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

public class WorldTests
{
	[Fact]
	public void PedalsDriveAndTiltSteersLessAtSpeed () {
		Drive();
		CarController car = Get<CarController>("car4");
		// Holding the touch gives 25 forward torque with the brake off; releasing swaps it for
		// 17.5 brake torque, and the other touch gives −25.
		Run("rotate car4 0 0 0", "touch 938 100", "frames 3");
		Assert.Equal(25, car.WColBack[0].motorTorque);
		Assert.Equal(0, car.WColBack[1].brakeTorque);
		Run("release", "frames 3");
		Assert.Equal(0, car.WColBack[0].motorTorque);
		Assert.Equal(17.5f, car.WColBack[0].brakeTorque);
		Run("touch 740 72", "frames 3");
		Assert.Equal(-25, car.WColBack[0].motorTorque);
		// A tilt of −0.5 steers −22.5 at rest, but only about −7.5 once the taxi moves at 10 along
		// z.
		Run("release", "tilt -0.5", "frames 2");
		Assert.Equal(-22.5f, car.WColForward[1].steerAngle);
		Run("velocity car4 0 0 10", "frames 2");
		Near(-7.5f, car.WColForward[0].steerAngle);
		// The steering wheel's 315 is −45 wrapped into 0 to 360.
		Near(315, Find("wheelSteer2").transform.localRotation.eulerAngles.y, 0.1f);
		Transform mesh = car.wheelsF[0];
		Near(0.13f, mesh.position.y);
		float steer = -7.5f * Mathf.Deg2Rad;
		// The wheel mesh's local up points sideways, turned by the same −7.5 degree steer angle.
		Assert.Equal(new Vector3(-(float)System.Math.Cos(steer), 0, (float)System.Math.Sin(steer)), mesh.localRotation * Vector3.up);
	}

	[Fact]
	public void BotSteersTowardItsTargetAndReversesWhenStuck () {
		Level(1);
		CarController bot = Get<CarController>("BotCar");
		// Turning the bot to yaw 150 and then 210 swings its steering to about +20 and then −20,
		// within 3.
		Run("rotate BotCar 0 150 0", "frames 8");
		Near(20, bot.WColForward[0].steerAngle, 3);
		Run("rotate BotCar 0 210 0", "frames 8");
		Near(-20, bot.WColForward[0].steerAngle, 3);
		// After 303 more frames the bot counts as stuck: it reverses at −25 torque, with the steer
		// set to staySteer times 30.
		Run("frames 303");
		Assert.True(bot.stayTime > 0);
		Assert.Equal(-25, bot.WColBack[0].motorTorque);
		Assert.Equal(bot.staySteer * 30, bot.WColForward[0].steerAngle);
	}

	[Fact]
	public void TargetSendsTheBotOnAndCarsAheadBrakeIt () {
		Drive();
		CarController bot = Get<CarController>("BotCar");
		Run("frames 8");
		Assert.Equal(0, bot.WColBack[0].brakeTorque);
		// With the taxi placed at 60, 1, −55, the bot brakes at 17.5 and cuts its torque.
		Run("place car4 60 1 -55", "frames 2");
		Assert.Equal(17.5f, bot.WColBack[0].brakeTorque);
		Assert.Equal(0, bot.WColBack[0].motorTorque);
		// Placing the bot at 60, 1, −100 moves it on to point 2, whose position becomes its
		// target.
		Run("place BotCar 60 1 -100", "frames 1");
		Assert.Equal(2, bot.botPoint);
		Assert.Equal(Find("2").transform.position, bot.botPT);
	}

	[Fact]
	public void TrafficDrivesTheRingAndSlowsInTheBrakeZone () {
		Drive();
		Run("frames 2");
		Car car = Get<Car>("TrafficCar(Clone)");
		NavMeshAgent agent = car.GetComponent<NavMeshAgent>();
		Vector3 from = car.transform.position;
		Transform next = car.current_wp.GetComponent<WP>().next_wps[0];
		Run("frames 1");
		// One frame at speed 15 covers 15 × 0.02 = 0.3 units.
		Near(15 * 0.02f, (car.transform.position - from).magnitude);
		// Reaching the current waypoint switches the car to the first of that waypoint's next
		// ones.
		Run("place TrafficCar(Clone) " + At(car.current_wp.position), "frames 1");
		Assert.Equal(next, car.current_wp);
		// At 120, 0, 100 the car is in the brake zone at speed 8; at 120, 0, 80 it is back to 15.
		Run("place TrafficCar(Clone) 120 0 100", "frames 2");
		Assert.True(car.inBrakeZone);
		Assert.Equal(8, agent.speed);
		Run("place TrafficCar(Clone) 120 0 80", "frames 2");
		Assert.Equal(15, agent.speed);
	}

	[Fact]
	public void WalkerWalksAndPausesAtActionAndRedNodes () {
		Drive();
		AI ai = Get<AI>("Walker");
		Run("frames 20");
		// After 20 frames the walker heads for Node1, near z 37.8, with the animation value 1.
		Assert.Equal(Find("Node1"), ai.curNode);
		Near(37.8f, ai.transform.position.z, 0.05f);
		Assert.Equal(1, ai.GetComponent<Animator>().GetInteger("switch"));
		foreach (string node in new string[] { "Node3", "Node4" }) {
			// Speed is reset to 2 on each pass so each stop is seen afresh; Node3 and Node4 both
			// set speed and animation to 0.
			ai.speed = 2;
			ai.curNode = Find(node);
			Run("place Walker " + At(ai.curNode.transform.position), "frames 2");
			Assert.Equal(0, ai.speed);
			Assert.Equal(0, ai.GetComponent<Animator>().GetInteger("switch"));
		}
		// 600 frames later the pause is over and speed is back to 2.
		Run("frames 600");
		Assert.Equal(2, ai.speed);
	}

	// Forward, back, right and left rays fill slots 0 to 3; slots past the array are skipped.
	[Fact]
	public void NodesLinkTheirNeighboursByRays () {
		Level(1);
		Assert.Equal(new GameObject[] { Find("Node2"), null, Find("Node3"), Find("Node4") }, Get<Waypoint>("Node1").possibleNodes);
		Assert.Equal(new GameObject[] { null, Find("Node1"), null, null }, Get<Waypoint>("Node2").possibleNodes);
		Waypoint small = Get<Waypoint>("Node1");
		// With only two slots, the copy keeps the forward and back results and drops right and
		// left.
		small.possibleNodes = new GameObject[2];
		GameObject copy = Object.Instantiate(small.gameObject, small.transform.position, Quaternion.identity);
		Assert.Equal(new GameObject[] { Find("Node2"), null }, copy.GetComponent<Waypoint>().possibleNodes);
	}

	[Fact]
	public void PickupsScoreOnlyWhileDriving () {
		Drive(3);
		Run("place car4 20 1 -20", "frames 2");
		// Before the taxi is set moving, standing on a station counts nothing and the text stays
		// empty.
		Assert.Equal("", Text("TextLaps"));
		Run("place car4 0 1 -60", "touch 938 100", "frames 3", "place car4 20 1 -20", "frames 2");
		Assert.Equal("Station: 1/2", Text("TextLaps"));
		Assert.True(Find("Level3").transform.FindChild("Zemla").GetComponent<MeshRenderer>().enabled);
		// The second station does not count yet; only after 60 frames at 20, 1, 20 does "add!" log
		// once, Zerno go and the count reach 2/2.
		Run("place car4 -20 1 -20", "frames 2");
		Assert.Equal("Station: 1/2", Text("TextLaps"));
		Assert.NotNull(Find("Level3").transform.FindChild("FarmUroz"));
		Run("place car4 20 1 20", "frames 60");
		Assert.Equal(1, Logged("add!"));
		Assert.Null(Find("Level3").transform.FindChild("Zerno"));
		Assert.Equal("Station: 2/2", Text("TextLaps"));
		Drive(1);
		Run("touch 938 100", "frames 3", "place car4 -20 1 -20", "frames 2");
		// Level 1 needs one station and has no FarmUroz.
		Assert.Equal("Station: 1/1", Text("TextLaps"));
		Assert.Null(Find("Level1").transform.FindChild("FarmUroz"));
	}

	[Fact]
	public void ArrowTurnsFlatTowardItsTarget () {
		Drive();
		Run("place car4 10 1 -30", "frames 7");
		Transform arrow = Find("arrow").transform;
		Vector3 to = Get<Arrow>("arrow").tar.position - arrow.position;
		// Yaw is atan2(x, z) of the direction to the target, in degrees and wrapped into 0 to 360,
		// with pitch and roll 0.
		Assert.Equal(new Vector3(0, Mathf.Repeat(Mathf.Rad2Deg * (float)System.Math.Atan2(to.x, to.z), 360), 0), arrow.eulerAngles);
	}

	[Fact]
	public void DashboardShowsNeedleGearAndSpeed () {
		Drive();
		Run("rotate car4 0 0 0", "velocity car4 0 0 10", "frames 2");
		// The needle angle is 2240 / 20 − 175 = −63; the speed of 10 shows as 36, a factor of 3.6,
		// in yellow, beside gear 1 in green.
		Assert.Contains(Host.drawn, d => d.content == "needle" && d.angle == 2240 / 20f - 175);
		Assert.Contains(Host.drawn, d => d.content == "1" && d.color.Equals(Color.green));
		Assert.Contains(Host.drawn, d => d.content == "36" && d.color.Equals(Color.yellow));
		Run("velocity car4 0 0 -10", "frames 2");
		// Moving backwards shows R, and standing still shows N.
		Assert.Contains(Host.drawn, d => d.content == "R");
		Run("velocity car4 0 0 0", "frames 2");
		Assert.Contains(Host.drawn, d => d.content == "N");
	}

	[Fact]
	public void BrakeLightsFollowTheBrake () {
		Drive();
		// A full reverse axis lights both brake lights; a positive axis puts both out.
		Run("axis Vertical -1", "frames 2");
		Assert.True(Active("BrakeLightL") && Active("BrakeLightR"));
		Run("axis Vertical 0.5", "frames 2");
		Assert.False(Active("BrakeLightL") || Active("BrakeLightR"));
	}

	[Fact]
	public void F9SavesAScreenshotUnderAFreeName () {
		string dir = Directory.CreateTempSubdirectory().FullName, was = Directory.GetCurrentDirectory();
		Directory.SetCurrentDirectory(dir);
		try {
			// With screenshot1 already present, F9 picks the next free number, 2, and the next
			// press picks 3.
			File.WriteAllText("screenshot1.png", "");
			Drive();
			// Two frames pass before the file is checked.
			Run("key f9", "frames 1", "frames 1");
			Assert.True(File.Exists("screenshot2.png"));
			Assert.False(File.Exists("screenshot3.png"));
			Run("key f9", "frames 1");
			Assert.True(File.Exists("screenshot3.png"));
		} finally {
			// The old directory is restored before deleting, so the temporary one is no longer the
			// current directory when it is removed.
			Directory.SetCurrentDirectory(was);
			Directory.Delete(dir, true);
		}
	}
}
