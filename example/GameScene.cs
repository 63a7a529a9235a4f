/*
 * Builds the Game scene from code and drives it one text command at a time. Open stores the car,
 * registers the two-level list, requests "Game", builds it and runs a first frame. Do applies a
 * command as tilt, a touch, a click, a slider change, a speed, an enemy or a run of frames. It
 * then loads any level requested meanwhile and answers with State's line. LoadLevel nulls the
 * static car, hud and cameras fields, which Build refills and State and the tests read; after a
 * menu load they stay null.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: builds the Game scene in code (its objects, components, Inspector
/// values and button wiring), runs its frames, and turns commands into the phone's touches and tilt.
/// </summary>
public static class GameScene {

	/// <summary>
	/// Index into CarSelect.Car of the car that Build activates and equips. It is kept across
	/// rebuilds, so a restart drives the same car, and it must be below carSize's length for Build
	/// to index the array.
	/// </summary>
	public static int selectedCar;
	// The open Game scene's parts; null while level 0 (the menu, not in these files) is open.
	public static GameObject car;
	public static HUD hud;
	public static CameraManager cameras;

	// Starts the Game scene with one frame.
	public static string Open(int selected) {
		selectedCar = selected;
		// Set before LoadLevel("Game"), whose string overload finds the level with Array.IndexOf;
		// with no list it would get -1 and nothing would load.
		Application.levels = new[] { "Menu", "Game" };
		Application.LoadLevel("Game");
		LoadLevel();
		return Do("run 1");
	}

	/// <summary>
	/// Transform.parent keeps the world position, so a child made here stays at the origin, with
	/// localPosition equal to minus its parent's position; callers set localPosition afterwards
	/// when they need an offset.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true) {
		GameObject made = new GameObject(name);
		if(parent != null)
			made.transform.parent = parent.transform;
		made.SetActive(active);
		return made;
	}

	static T Make<T>(string name, GameObject parent, bool active = true) where T : Component, new() {
		return Make(name, parent, active).AddComponent<T>();
	}

	static void Build() {
		// Reset on every build, so a "speed" command lasts only until the next restart.
		RouteClass.CarSpeed = 10;
		GameObject camera = Make("MainCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<SmoothFollow>();
		GameObject controller = Make("GameController");
		controller.AddComponent<GameController>();
		cameras = controller.AddComponent<CameraManager>();

		GameObject script = Make("Script");
		CarSelect cars = script.AddComponent<CarSelect>();
		// One car per carSize entry; the CarController made here only supplies that length and
		// never joins the scene.
		cars.Car = new GameObject[new CarController().carSize.Length];
		for(int i = 0; i < cars.Car.Length; i++) {
			cars.Car[i] = Make("Car" + i, null, i == selectedCar);
			cars.Car[i].transform.position = new Vector3(1000.3f, 0, 0);
			Make("CamPos0", cars.Car[i]).transform.localPosition = new Vector3(0, 0.5f, 0.2f);
			Make("CamPos1", cars.Car[i]).transform.localPosition = new Vector3(0, 0.6f, -1);
			Make("Cabin", cars.Car[i]);
			Make("Body", cars.Car[i]);
			Make("Steering", cars.Car[i]);
		}
		car = cars.Car[selectedCar];
		// Only the selected car gets these; its Rigidbody puts it in the engine's contact checks.
		car.AddComponent<CarController>();
		car.AddComponent<CollisonDetector>();
		car.AddComponent<Rigidbody>();
		cars.myCar = car;
		cars.myCabin = car.transform.FindChild("Cabin").gameObject;
		cars.myCarBody = car.transform.FindChild("Body").gameObject;
		cars.myCarSteering = car.transform.FindChild("Steering").gameObject;
		script.AddComponent<RoadMap>().selectedCarRaodMap = selectedCar;
		DropSelectedCar drop = script.AddComponent<DropSelectedCar>();
		drop.selectedCar = selectedCar;
		drop.myCarCollider = car;
		// Empty top-level objects that GameController.Awake finds by name; the tests expect the
		// car to be parented under one of them while steering by buttons.
		Make("RearTurn");
		Make("FrontTurn");

		GameObject hudObject = Make("HUD");
		hud = hudObject.AddComponent<HUD>();
		hud.hudScreen = Make("HudScreen", hudObject);
		hud.scoreScreen = Make("ScoreScreen", hud.hudScreen);
		hud.Score = Make<Text>("Score", hud.scoreScreen);
		hud.Distance = Make<Text>("Distance", hud.scoreScreen);
		hud.CarControlButtonScreen = Make("Controls", hud.hudScreen);
		hud.TiltButton = new Button[4];
		for(int i = 0; i < hud.TiltButton.Length; i++)
			hud.TiltButton[i] = Make<Button>("TiltButton" + i, hud.CarControlButtonScreen);
		// Only the first two of the four buttons get ButtonClicked, so "press" and "release" reach
		// just these.
		hud.TiltButton[0].gameObject.AddComponent<ButtonClicked>().side = leftRightState.left;
		hud.TiltButton[1].gameObject.AddComponent<ButtonClicked>().side = leftRightState.right;
		hud.pauseButton = Make<Button>("pause", hud.hudScreen);
		hud.cameraButton = Make("camera", hud.hudScreen);
		hud.cameraButton.AddComponent<Button>().onClick.AddListener(cameras.camSwitch);
		hud.pauseScreen = Make("PauseScreen", hudObject, false);
		hud.resume = Make<Button>("resume", hud.pauseScreen);
		hud.restart = Make<Button>("restart", hud.pauseScreen);
		hud.backtoMenu = Make<Button>("menu", hud.pauseScreen);
		hud.settings = Make<Button>("settings", hud.pauseScreen);
		hud.gameEndScreen = Make("GameEnd", hudObject, false);
		hud.setting = Make("Setting", hudObject, false);
		settingsMenu menu = hud.setting.AddComponent<settingsMenu>();
		menu.tilt0 = Make<Button>("tilt0", hud.setting);
		menu.tilt1 = Make<Button>("tilt1", hud.setting);
		menu.tilt2 = Make<Button>("tilt2", hud.setting);
		hud.sound = Make<Slider>("sound", hud.setting);
		hud.back_Button = Make<Button>("back", hudObject, false);
		hud.back_Button.gameObject.AddComponent<RectTransform>();
		hud.loadingScreen = Make<Image>("Loading", hudObject, false);

		GameObject ads = Make("Ads");
		AdScript ad = ads.AddComponent<AdScript>();
		ad.banner_ad_id = AdScript.adUnitIDCollection[AdScript.game, 0];
		ad.inter_ad_id = AdScript.adUnitIDCollection[AdScript.game, 1];
		// Ui.Start fetches AdScript from this same object with GetComponent, so both must share
		// it.
		ads.AddComponent<Ui>();
	}

	// A level asked for by LoadLevel is loaded after the frame: "Game" is built again, the menu
	// leaves the scene empty.
	static void LoadLevel() {
		if(Application.levelToLoad < 0)
			return;
		// Clearing drops every object, coroutine and contact, so the old scene gets no more
		// frames, though references held elsewhere still point at its objects.
		Engine.Clear();
		Application.loadedLevel = Application.levelToLoad;
		Application.loadedLevelName = Application.levels[Application.levelToLoad];
		Application.levelToLoad = -1;
		car = null;
		hud = null;
		cameras = null;
		if(Application.loadedLevelName == "Game")
			Build();
	}

	// Runs one command and answers with the state line.
	public static string Do(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Padding with nulls lets words[1] and words[2] be read for any command; Number turns a
		// missing word into 0, so a bare "run" runs no frames.
		Array.Resize(ref words, Math.Max(words.Length, 3));
		float number = Number(words[1]);
		switch(words[0]) {
			case "tilt":
				Input.acceleration = new Vector3(number, 0, 0);
				break;
			case "press":
			case "release":
				// Any side but "left" means TiltButton1. A button that is not active, for instance
				// while the controls are hidden, is reported and the touch dropped.
				GameObject button = OnScreen(words[1] == "left" ? "TiltButton0" : "TiltButton1");
				if(button != null && words[0] == "press")
					button.GetComponent<ButtonClicked>().OnPointerDown(new PointerEventData());
				else if(button != null)
					button.GetComponent<ButtonClicked>().OnPointerUp(new PointerEventData());
				break;
			case "click":
				OnScreen(words[1])?.GetComponent<Button>().onClick.Invoke();
				break;
			case "volume":
				GameObject slider = OnScreen("sound");
				if(slider != null)
					slider.GetComponent<Slider>().value = number;
				break;
			case "speed":
				RouteClass.CarSpeed = number;
				break;
			case "enemy":
				GameObject enemy = new GameObject("Enemy");
				enemy.tag = "Enemy";
				// Tagged for State's count. With a Rigidbody it meets the car once both are under
				// 0.5 apart on x and 1 on z; with the car at 1000.3, X 1000.9 never touches.
				enemy.transform.position = new Vector3(number, 0, Number(words[2]));
				enemy.AddComponent<EnemyCarMove>();
				enemy.AddComponent<Rigidbody>();
				break;
			case "run":
				// Each frame is 1/60 s times timeScale, so "run 60" is one second unless paused;
				// loading after each frame builds a restart requested mid-run before the next
				// frame.
				for(int i = 0; i < number; i++) {
					Engine.Frame(1f / 60f);
					LoadLevel();
				}
				break;
			default:
				Console.WriteLine("commands: tilt X, press|release left|right, click NAME, volume V, speed V, enemy X Z, run N, quit");
				break;
		}
		LoadLevel();
		return State();
	}

	static float Number(string word) {
		float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number);
		return number;
	}

	// A touch reaches only what is on screen.
	static GameObject OnScreen(string name) {
		GameObject found = GameObject.Find(name);
		if(found == null)
			Console.WriteLine(name + " is not on screen");
		return found;
	}

	/// <summary>
	/// Screens are listed in fixed order by their own activeSelf, not their parents', so a tilt
	/// button can show while its Controls parent is hidden; the banner part appears once
	/// AdScript.banner exists.
	/// </summary>
	public static string State() {
		string state = "level " + Application.loadedLevel + ", time " + Time.timeScale;
		if(car != null) {
			state += ", car x " + car.transform.position.x.ToString("0.0000", CultureInfo.InvariantCulture)
				+ ", wheel " + car.transform.FindChild("Steering").eulerAngles.z.ToString("0.00", CultureInfo.InvariantCulture)
				+ ", view " + cameras.camCount + ", shown:";
			GameObject[] screens = { hud.hudScreen, hud.scoreScreen, hud.CarControlButtonScreen, hud.pauseButton.gameObject, hud.cameraButton,
				hud.pauseScreen, hud.setting, hud.back_Button.gameObject, hud.gameEndScreen, hud.loadingScreen.gameObject };
			foreach(GameObject screen in screens)
				if(screen.activeSelf)
					state += " " + screen.name;
			foreach(Button tiltButton in hud.TiltButton)
				if(tiltButton.gameObject.activeSelf)
					state += " " + tiltButton.gameObject.name;
		}
		if(AdScript.banner != null)
			state += ", banner " + (AdScript.banner.shown ? "shown" : "hidden") + " (" + AdScript.banner.refreshes + " refreshes)";
		return state + ", enemies " + Engine.objects.FindAll(o => o.tag == "Enemy").Count;
	}
}
