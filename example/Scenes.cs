/*
 * The game's three scenes, built in code as the engine would load them: only the objects and
 * fields that the scripts look up or need, with the values a scene would hold and blank art.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	public static void Register () {
		Host.scenes[0] = Menu;
		Host.scenes[1] = Levels;
		Host.scenes[2] = Game;
	}

	static GameObject Make (string name, Vector3 position, GameObject parent = null) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = position;
		return g;
	}

	static GameObject Make (string name, GameObject parent = null) {
		return Make(name, parent == null ? Vector3.zero : parent.transform.position, parent);
	}

	static Collider Sphere (GameObject g, float radius, bool trigger) {
		Collider c = g.AddComponent<Collider>();
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}

	static Texture2D Tex (string name) {
		return new Texture2D { name = name };
	}

	static Sprite Art (string name) {
		return new Sprite { name = name };
	}

	static Text Label (string name, GameObject parent, string text = "") {
		Text t = Make(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static GameObject Inactive (GameObject g) {
		g.SetActive(false);
		return g;
	}

	static void Menu () {
		GameObject menu = Make("Menu");
		menu.AddComponent<gMenu>();
		menu.AddComponent<BtnUrl>();
	}

	static void Levels () {
		gLevels levels = Make("Levels").AddComponent<gLevels>();
		levels.btn = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			GameObject b = levels.btn[i] = Make("Level" + (i + 1));
			b.AddComponent<Image>().sprite = Art("button");
			Make("Image", b).AddComponent<Image>();
			Label("Text", b, "" + (i + 1));
		}
		levels.star = new Sprite[] { Art("stars0"), Art("stars1"), Art("stars2"), Art("stars3"), Art("locked") };
		levels.blocked = Art("blocked");
		levels.load = Inactive(Make("Loading"));
	}

	// A car body: Rigidbody, Collider, CarController with two front and two back wheels.
	static CarController Car (string name, Vector3 position, string tag) {
		GameObject car = Make(name, position);
		car.tag = tag;
		car.AddComponent<Rigidbody>();
		Sphere(car, 1.5f, false);
		CarController cc = car.AddComponent<CarController>();
		cc.velSpeed = 15;
		cc.COM = Make("COM", car.transform.position + new Vector3(0, -0.3f, 0), car).transform;
		cc.WColForward = new WheelCollider[2];
		cc.WColBack = new WheelCollider[2];
		cc.wheelsF = new Transform[2];
		cc.wheelsB = new Transform[2];
		for (int i = 0; i < 4; i++) {
			string side = i % 2 == 0 ? "L" : "R";
			Vector3 at = position + new Vector3(i % 2 == 0 ? -0.8f : 0.8f, -0.6f, i < 2 ? 1.3f : -1.3f);
			WheelCollider col = Make("Wheel" + (i < 2 ? "F" : "B") + side, at, car).AddComponent<WheelCollider>();
			Transform mesh = Make("Mesh" + (i < 2 ? "F" : "B") + side, at, car).transform;
			if (i < 2) { cc.WColForward[i] = col; cc.wheelsF[i] = mesh; }
			else { cc.WColBack[i - 2] = col; cc.wheelsB[i - 2] = mesh; }
		}
		return cc;
	}

	static void Game () {
		// The game's camera: touch controls, the game itself and its helpers.
		GameObject cam = Make("Camera", new Vector3(0, 40, -30));
		cam.AddComponent<TouchController>();
		gGame game = cam.AddComponent<gGame>();
		PedalLeft pl = cam.AddComponent<PedalLeft>();
		pl.buttonTexture = Tex("pedalLeft"); pl.ButtonSize = 0.2f; pl.OffSet = 0.65f;
		PedalRight pr = cam.AddComponent<PedalRight>();
		pr.buttonTexture = Tex("pedalRight"); pr.ButtonSize = 0.2f; pr.OffSet = 0.35f;
		Transmission tr = cam.AddComponent<Transmission>();
		tr.buttonTexture1 = Tex("gearDrive"); tr.buttonTexture2 = Tex("gearReverse"); tr.ButtonSize = 0.15f;
		WheelControl wh = cam.AddComponent<WheelControl>();
		wh.wheelTexture = Tex("wheel"); wh.wheelSize = 0.3f; wh.BottomPadding = 0.7f; wh.maxAngle = 90;
		PLeft l = cam.AddComponent<PLeft>();
		l.buttonTexture = Tex("left"); l.ButtonSize = 0.1f;
		PRight r = cam.AddComponent<PRight>();
		r.buttonTexture = Tex("right"); r.ButtonSize = 0.1f;
		cam.AddComponent<DeathCamera>();
		cam.AddComponent<TakeScreenshot>();

		// Screens and texts.
		game.tutorialPanel_1 = Inactive(Make("TutorialPanel1"));
		game.step_text_1 = game.tutorialPanel_1.AddComponent<Text>();
		game.tutorialPanel_2 = Inactive(Make("TutorialPanel2"));
		game.step_text_2 = game.tutorialPanel_2.AddComponent<Text>();
		game.tutorialPanel_3 = Inactive(Make("TutorialPanel3"));
		game.step_text_3 = game.tutorialPanel_3.AddComponent<Text>();
		game.screenGame = Make("PanelGame");
		game.car = Make("car", game.screenGame).AddComponent<RectTransform>();
		game.cartar = Make("cartar", game.screenGame).AddComponent<RectTransform>();
		game.textScore = Label("TextScore", game.screenGame).gameObject;
		game.textTime = Label("TextTime", game.screenGame).gameObject;
		game.textPos = Label("TextPos", game.screenGame).gameObject;
		game.textLaps = Label("TextLaps", game.screenGame).gameObject;
		game.textCash = Label("TextCash", game.screenGame).gameObject;
		game.screenPause = Inactive(Label("PanelPause", null, "Paused").gameObject);
		game.screenWin = Inactive(Label("PanelWin", null, "Level complete!").gameObject);
		game.screenLose = Inactive(Label("PanelLose", null, "Level failed").gameObject);
		game.screenTut = Make("PanelLevel");
		GameObject panel = Make("Panel", game.screenTut);
		foreach (string n in new string[] { "Title", "TitleSh", "Txt", "TxtSh" }) Label(n, panel);
		game.tutStr = new string[] {
			"Drive your first passengers and gather the harvest.",
			"Two pickups to collect before the time runs out.",
			"Deliver in the busy city and pick up the grain."
		};

		// Stops, the arrow and the taxi.
		game.sto = new GameObject[3];
		Vector3[] stops = { new Vector3(0, 0, 0), new Vector3(40, 0, 0), new Vector3(0, 0, 40) };
		for (int i = 0; i < 3; i++) {
			game.sto[i] = Make("Stop" + (i + 1), stops[i]);
			game.sto[i].transform.rotation = Quaternion.Euler(0, 90 * i, 0);
			game.sto[i].AddComponent<Sto>();
			Inactive(Make("mod", game.sto[i]));
		}
		CarController taxi = Car("car4", new Vector3(0, 1, -10), "Player");
		GameObject car4 = taxi.gameObject;
		Make("arrow", new Vector3(0, 4, -10), car4).AddComponent<Arrow>();
		Make("ppoint", new Vector3(1.5f, 1, -10), car4);
		GameObject catcher = Make("ZernoM", new Vector3(0, 3, -10), car4);
		catcher.tag = "ZernoM";
		Sphere(catcher, 1.5f, true);
		car4.AddComponent<VehicleControl>();
		VehicleGUI dash = car4.AddComponent<VehicleGUI>();
		dash.arrow = Tex("needle"); dash.tachoMeter = Tex("tachometer");
		lightcar lights = car4.AddComponent<lightcar>();
		lights.m_car = car4.AddComponent<CarInput>();
		lights.lightofcar = new GameObject[] { Make("BrakeLightL", car4), Make("BrakeLightR", car4) };
		car4.AddComponent<Steering>();
		Make("wheelSteer2", new Vector3(-0.4f, 1.5f, -9.5f), car4);

		// Prefabs: the passenger, the standing passenger and the ragdoll.
		GameObject doll = Make("Ragdoll");
		GameObject passenger = Make("Passenger");
		passenger.AddComponent<peoples>().doll = doll;
		passenger.AddComponent<Animator>();
		Sphere(passenger, 0.5f, false);
		GameObject standing = Make("StandingPassenger");
		standing.AddComponent<PeopleStay>();
		standing.AddComponent<Animation>();
		game.peoples = passenger;
		game.peoplesStay = standing;

		Make("AdsManager").AddComponent<AdsManager>();
		Make("CamPoint1", new Vector3(10, 5, 10)).tag = "cam";
		Make("CamPoint2", new Vector3(40, 5, 10)).tag = "cam";

		// A bot car driving between targets "1" and "2".
		CarController bot = Car("BotCar", new Vector3(60, 1, -60), "Untagged");
		bot.isBot = true;
		bot.botPoint = 1;
		bot.ff = Make("ff", bot.gameObject);
		GameObject botName = Make("Bot", bot.gameObject);
		botName.tag = "Bot";
		botName.AddComponent<BotName>();
		Sphere(botName, 1.5f, false);
		GameObject stopper = Make("Stopper", new Vector3(60, 1, -56), bot.gameObject);
		stopper.AddComponent<BotStopper>();
		Sphere(stopper, 2, true);
		Vector3[] targets = { new Vector3(60, 0, -100), new Vector3(100, 0, -60) };
		for (int i = 0; i < 2; i++) {
			GameObject t = Make("" + (i + 1), targets[i]);
			t.AddComponent<gPoint>().id = new int[] { 2 - i };
			Sphere(t, 3, true);
		}

		// Traffic on a ring of four waypoints, with a brake zone on it.
		GameObject trafficCar = Make("TrafficCar");
		trafficCar.AddComponent<Car>();
		trafficCar.AddComponent<NavMeshAgent>();
		trafficCar.AddComponent<Rigidbody>();
		Sphere(trafficCar, 1.5f, false);
		CreateBotsOnWP spawner = Make("Traffic").AddComponent<CreateBotsOnWP>();
		spawner.k = 2;
		spawner.cars = new GameObject[] { trafficCar };
		Vector3[] ring = { new Vector3(100, 0, 100), new Vector3(140, 0, 100), new Vector3(140, 0, 140), new Vector3(100, 0, 140) };
		WP[] wps = new WP[4];
		for (int i = 0; i < 4; i++) {
			GameObject w = Make("WP" + (i + 1), ring[i]);
			w.tag = "WP";
			wps[i] = w.AddComponent<WP>();
		}
		for (int i = 0; i < 4; i++) {
			wps[i].next_wps = new Transform[] { wps[(i + 1) % 4].transform };
			wps[i].prev_wps = new Transform[] { wps[(i + 3) % 4].transform };
		}
		Sphere(Make("BrakeZone", new Vector3(120, 0, 100)), 5, true).gameObject.AddComponent<BrakeZone>();

		// Walkers: a cross of nodes, one an action node and one a red traffic node.
		Vector3[] nodes = { new Vector3(-40, 0, 40), new Vector3(-40, 0, 48), new Vector3(-32, 0, 40), new Vector3(-48, 0, 40) };
		for (int i = 0; i < 4; i++) {
			GameObject n = Make("Node" + (i + 1), nodes[i]);
			n.tag = "Node";
			Waypoint w = n.AddComponent<Waypoint>();
			w.possibleNodes = new GameObject[4];
			w.actionNode = i == 2;
			w.trafficNode = w.redLight = i == 3;
			n.AddComponent<Renderer>();
			Sphere(n, 0.5f, false);
		}
		GameObject walker = Make("Walker", new Vector3(-40, 0, 37));
		AI ai = walker.AddComponent<AI>();
		ai.doesActions = true;
		ai.speed = 2;
		walker.AddComponent<Animator>();

		// Each level's pickups, inside its level object.
		game.level = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			GameObject lv = game.level[i] = Inactive(Make("Level" + (i + 1)));
			GameObject soil = Make("Zemla", new Vector3(20, 0, -20), lv);
			soil.AddComponent<Zemla>();
			soil.AddComponent<MeshRenderer>().enabled = false;
			Sphere(soil, 2, true);
			GameObject farm = Make("FarmUroz", new Vector3(-20, 0, -20), lv);
			farm.AddComponent<gFarmUroz>().score = 1;
			Sphere(farm, 2, true);
			GameObject grain = Make("Zerno", new Vector3(20, 6, 20), lv);
			grain.tag = "Zerno";
			grain.AddComponent<Zerno>().score = 1;
			Sphere(grain, 0.5f, true);
		}

		// Other controls, and a view camera that orbits the taxi once it is turned on.
		GameObject controls = Make("Controls");
		controls.AddComponent<ButtonControl>().buttonTexture = Tex("button");
		RepeatButtonControl repeat = controls.AddComponent<RepeatButtonControl>();
		repeat.buttonTexture = Tex("repeat");
		repeat.ControlRect = new Rect(220, 0, 150, 150);
		SmartButton smart = controls.AddComponent<SmartButton>();
		smart.buttonTexture = Tex("smart");
		smart.ControlRect = new Rect(390, 0, 150, 150);
		JoystickControl joy = controls.AddComponent<JoystickControl>();
		joy.joyTexture = Tex("joystick"); joy.joyCenter = new Vector2(0.1f, 0.5f); joy.radius = 0.1f;
		DeltaView delta = controls.AddComponent<DeltaView>();
		delta.state = Control.ControlState.World; delta.sense = 1;
		Slider slider = controls.AddComponent<Slider>();
		slider.orientation = Slider.Orientation.Horizontal; slider.maxValue = 10;
		slider.ControlRect = new Rect(560, 20, 300, 40);
		Slider vertical = controls.AddComponent<Slider>();
		vertical.orientation = Slider.Orientation.Vertical; vertical.maxValue = 10;
		vertical.ControlRect = new Rect(880, 20, 40, 200);
		OrbitView orbit = Inactive(Make("ViewCamera", new Vector3(0, 5, -20))).AddComponent<OrbitView>();
		orbit.target = car4.transform;
		orbit.state = Control.ControlState.World; orbit.priority = Control.Priority.Middle;
		orbit.xSpeed = 10; orbit.ySpeed = 10; orbit.yMinLimit = -20; orbit.yMaxLimit = 80;

		foreach (GameObject prefab in new GameObject[] { doll, passenger, standing, trafficCar }) Host.MakePrefab(prefab);
	}
}
