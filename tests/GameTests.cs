/*
 * Checks the game end to end through GameScene. Each test calls Start, which saves steering mode,
 * camera view and volume, clears tilt, timeScale and the static button flags, and opens the scene
 * with the chosen car. It then drives the scene with Do's command lines and asserts on the state
 * line, the scene's objects or what was printed. Engine, PlayerPrefs and the flags are static and
 * outlive a test, so Start's resets keep one test's leftovers out of the next.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as in the game: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, each through the Game scene that the example builds and its commands.
/// </summary>
public class GameTests {

	/// <summary>
	/// xUnit makes a new instance for each test, so this holds only that test's output.
	/// </summary>
	StringWriter printed = new StringWriter();

	// Starts the scene with these saved settings and nothing held or tilted.
	string Start(int car = 0, int tilt = 0, int view = 0, float volume = 0) {
		Console.SetOut(printed);
		// Saved before Open so that the opening frame already sees them.
		PlayerPrefs.SetInt("tilt", tilt);
		PlayerPrefs.SetInt("lastUsedCam", view);
		PlayerPrefs.SetFloat("MusicSound", volume);
		Time.timeScale = 1;
		Input.acceleration = new Vector3(0, 0, 0);
		// Static flags would otherwise carry a held button over from an earlier test.
		ButtonClicked.left = ButtonClicked.right = ButtonClicked.noLeft = ButtonClicked.noRight = false;
		return GameScene.Open(car);
	}

	/// <summary>
	/// Runs the lines in order and returns only the last state line.
	/// </summary>
	static string Do(params string[] lines) {
		string state = null;
		foreach(string line in lines)
			state = GameScene.Do(line);
		return state;
	}

	static float CarX { get { return GameScene.car.transform.position.x; } }
	static float Wheel { get { return Part("Steering").eulerAngles.z; } }
	/// <summary>
	/// Direct children of the current car; GameScene.car is read at each call, so after a restart
	/// these reach the new car.
	/// </summary>
	static Transform Part(string name) { return GameScene.car.transform.FindChild(name); }
	static Transform Camera { get { return GameObject.Find("MainCamera").transform; } }

	[Fact]
	public void StartShowsTheDrivingHudInTheSavedViewScaledToTheCar() {
		string state = Start(car: 1, view: 2, volume: 0.7f);
		Assert.Equal("0", GameScene.hud.Score.text);
		Assert.Equal("0 km", GameScene.hud.Distance.text);
		// In tilt mode 0, only TiltButton2 and TiltButton3 of the four are expected shown, and the
		// saved view 2 becomes camCount.
		Assert.Contains("shown: HudScreen ScoreScreen Controls pause camera TiltButton2 TiltButton3,", state);
		Assert.Equal(2, GameScene.cameras.camCount);
		Assert.Equal(0.7f, Camera.GetComponent<AudioSource>().volume);
		Assert.Equal(1.57f, GameObject.Find("RearTurn").transform.localScale.x);

		// Reopening rebuilds from scratch with car 3 and the default view 0, which is expected to
		// parent the camera to CamPos0.
		Start(car: 3);
		Assert.Equal(1.1f, GameObject.Find("FrontTurn").transform.localScale.z);
		Assert.Equal(0, GameScene.cameras.camCount);
		Assert.Same(Part("CamPos0"), Camera.parent);
		Assert.False(Part("Body").gameObject.activeSelf);
	}

	[Fact]
	public void TiltSteersWithinTheLaneAndNotWhilePaused() {
		Start();
		Do("tilt 0.5", "run 10");
		// From x 1000.3, half tilt gives about 1000.7 after ten frames but only 1000.755 after
		// twenty, so the movement levels off.
		Assert.Equal(1000.7f, CarX, 3);
		Do("run 10");
		Assert.Equal(1000.755f, CarX, 3);
		Do("tilt 0", "run 1");
		Assert.Equal(1000.715f, CarX);
		Do("tilt -0.5", "run 30", "tilt 0", "run 1");
		Assert.Equal(999.9169f, CarX);
		// Pause sets timeScale to 0, so frames have zero deltaTime and the tilt must not move the
		// car.
		Do("click pause", "tilt 0.5", "run 10");
		Assert.Equal(999.9169f, CarX);

		Start(tilt: 1);
		Do("tilt 0.5", "run 10");
		Assert.Equal(1000.7f, CarX, 3);

		// The wheel turns with the tilt and, once the phone is level, back to the centre and no further.
		Assert.Equal(-3.33f, Wheel, 2);
		Do("tilt 0", "run 30");
		float centre = Wheel;
		Assert.InRange(centre, -0.34f, 0.34f);
		Do("run 30");
		// Exact equality: thirty more level frames must not turn the wheel past the centre.
		Assert.Equal(centre, Wheel);
	}

	[Fact]
	public void ButtonsSteerRollAndStraightenAboveSpeedTwo() {
		Start(tilt: 2);
		Transform steering = Part("Steering");
		// Holding right for half a second in button mode is expected to move the car 0.15, roll
		// the body and turn the wheel to -10.
		Do("tilt 0.5", "press right", "run 30");
		Assert.Equal(1000.45f, CarX, 3);
		Assert.True(GameScene.car.transform.eulerAngles.z > 0);
		Assert.Equal(-10f, steering.eulerAngles.z, 3);
		Assert.Same(GameObject.Find("RearTurn").transform, GameScene.car.transform.parent);
		Do("run 60");
		Assert.Equal(1000.715f, CarX);
		Do("release right", "run 120");
		Assert.Same(GameObject.Find("FrontTurn").transform, GameScene.car.transform.parent);
		Assert.Equal(0f, steering.eulerAngles.z, 0);

		Do("press left", "run 30");
		Assert.Equal(1000.565f, CarX, 3);
		Assert.Equal(10f, steering.eulerAngles.z, 0);
		Do("release left", "run 60");
		Assert.Equal(0f, steering.eulerAngles.z, 0);
		// At speed 2 a held button must not move the car, matching RouteClass's rule that button
		// steering needs more than 2.
		Do("speed 2", "press right", "run 30");
		Assert.Equal(1000.565f, CarX, 3);
	}

	[Fact]
	public void CameraCyclesItsViewsAndKeepsTheLastAcrossARestart() {
		Start();
		// Each click is followed by a frame before positions are read. View 1 detaches the camera
		// 0.1 behind CamPos1, view 2 sits 0.4 above it, and after the restart the next click wraps
		// to view 0 on CamPos0.
		Do("click camera", "run 1");
		Assert.Equal(1, PlayerPrefs.GetInt("lastUsedCam"));
		Assert.Null(Camera.parent);
		Assert.Equal(Part("CamPos1").position.z - 0.1f, Camera.position.z, 4);
		Do("click camera", "run 1");
		Assert.Equal(Part("CamPos1").position.y + 0.4f, Camera.position.y, 4);
		Do("click pause", "click restart", "run 1");
		Assert.Equal(2, GameScene.cameras.camCount);
		Do("click camera");
		Assert.Equal(0, PlayerPrefs.GetInt("lastUsedCam"));
		Assert.Same(Part("CamPos0"), Camera.parent);
	}

	[Fact]
	public void EnemiesComeTowardTheCarAndLeaveBehindOrAhead() {
		Start();
		Do("enemy 1001 30", "run 60");
		// At speed 10 the enemy closes 6 in one second, from z 30 to 24; at speed 1 one at 99
		// drifts away, reaching 100 in half a second. Each is gone within the following run.
		Assert.Equal(24f, GameObject.Find("Enemy").transform.position.z, 2);
		Assert.EndsWith("enemies 0", Do("run 300"));
		Do("speed 1", "enemy 1001 99", "run 30");
		Assert.Equal(100f, GameObject.Find("Enemy").transform.position.z, 2);
		Assert.EndsWith("enemies 0", Do("run 31"));
	}

	[Fact]
	public void AnEnemyThatReachesTheCarEndsTheRun() {
		Start();
		// X 1000.9 is 0.6 from the car, over the 0.5 contact width, so it passes by; 1000.3
		// touches and ends the run.
		string state = Do("enemy 1000.9 5", "run 120");
		Assert.Contains("shown: HudScreen ScoreScreen Controls pause camera", state);
		state = Do("enemy 1000.3 5", "run 60");
		Assert.Equal(accelerationState.noAccel, HUD.acceleration);
		Assert.Contains("shown: HudScreen GameEnd TiltButton2 TiltButton3, banner hidden", state);
		Assert.Contains("interstitial shown", printed.ToString());
	}

	[Fact]
	public void PauseFreezesTheGameAndResumeRestoresIt() {
		Start();
		// Hidden first, so "banner shown" after resume proves that resume shows it.
		AdScript.banner.Hide();
		string state = Do("click pause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(accelerationState.noAccel, HUD.acceleration);
		Assert.Contains("shown: HudScreen PauseScreen TiltButton2 TiltButton3, banner hidden", state);
		state = Do("click resume");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(accelerationState.accel, HUD.acceleration);
		Assert.Contains("shown: HudScreen ScoreScreen Controls pause camera TiltButton2 TiltButton3, banner shown", state);
	}

	[Fact]
	public void RestartBuildsTheGameAgainAndMenuLeavesIt() {
		Start();
		HUD before = GameScene.hud;
		// Do loads the requested level before answering, so the line already reports the rebuilt
		// level 1 with a new HUD; the old HUD's loading screen was turned on.
		Assert.StartsWith("level 1, time 1,", Do("click pause", "click restart"));
		Assert.True(before.loadingScreen.gameObject.activeSelf);
		Assert.NotSame(before, GameScene.hud);
		before = GameScene.hud;
		Assert.StartsWith("level 0, time 1,", Do("run 1", "click pause", "click menu"));
		Assert.True(before.loadingScreen.gameObject.activeSelf);
		Assert.Empty(Engine.objects);
	}

	[Fact]
	public void SettingsSaveTiltAndVolume() {
		Start();
		// Mode 2 turns tilt off and shows the two steering buttons, and mode 1 hides them again;
		// the volume survives the restart through PlayerPrefs.
		Assert.Contains("shown: HudScreen Setting back TiltButton2", Do("click pause", "click settings"));
		string state = Do("click tilt2");
		Assert.Equal(2, PlayerPrefs.GetInt("tilt"));
		Assert.Equal(accelerationState.noAccel, HUD.acceleration);
		Assert.Contains("back TiltButton0 TiltButton1 TiltButton3,", state);
		Assert.Contains("back TiltButton3,", Do("click tilt1"));
		Do("volume 0.4");
		Assert.Equal(0.4f, Camera.GetComponent<AudioSource>().volume);
		Assert.Contains("shown: HudScreen PauseScreen TiltButton3,", Do("click back"));
		Do("click restart", "run 1");
		Assert.Equal(0.4f, Camera.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void AdsLoadAndTheBannerRefreshesEveryFifteenSeconds() {
		Start();
		AndroidAdMobController ads = SA_Singleton<AndroidAdMobController>.Instance;
		AdScript script = GameObject.Find("Ads").GetComponent<AdScript>();
		Assert.Equal(script.banner_ad_id, ads.bannerUnitId);
		Assert.Equal(script.inter_ad_id, ads.interstitialUnitId);
		Assert.Contains("game", ads.keywords);
		Assert.True(ads.interstitialLoaded);
		// Open's frame plus 899 make 900 frames, or 15 seconds, when the second refresh comes;
		// while paused, scaled time stands still and 2000 frames add none.
		Assert.Contains("banner shown (1 refreshes)", Do("run 899"));
		Assert.Contains("banner shown (2 refreshes)", Do("run 1"));
		Assert.Contains("banner shown (2 refreshes)", Do("click pause", "run 2000"));

		// A first load while level 0 is open hides the banner; a failed one leaves it.
		Do("click restart");
		Application.loadedLevel = 0;
		Assert.Contains("banner hidden (1 refreshes)", Do("run 1"));
		Do("click pause", "click restart");
		Application.loadedLevel = 0;
		GameObject.Find("Ads").GetComponent<AdScript>().banner_ad_id = "";
		Assert.Contains("banner shown (2 refreshes)", Do("run 901"));
	}

	[Fact]
	public void FeedbackMailsCarryTheDeviceDetails() {
		Console.SetOut(printed);
		// No Start here: FeatureManager is called directly and prints one line per call in order,
		// three mails, a toast and a message.
		FeatureManager.SendEmail(1);
		FeatureManager.SendEmail(2);
		FeatureManager.SendEmail(3);
		FeatureManager.showToast("saved");
		FeatureManager.showMessage("Title", "text");
		string[] lines = printed.ToString().Split(Environment.NewLine);
		Assert.StartsWith("open URL: mailto:feedback@studio.example?subject=Suggestions%20for", lines[0]);
		Assert.Contains(FeatureManager.MyEscapeURL("Device Model: " + SystemInfo.deviceModel), lines[0]);
		Assert.DoesNotContain("Graphics", lines[0]);
		Assert.StartsWith("open URL: mailto:feedback@studio.example?subject=Reporting%20Issue", lines[1]);
		Assert.Contains("Graphics%20Memory%20Size%3A%200", lines[1]);
		Assert.Contains("Processor%20Type", lines[1]);
		Assert.Equal("open URL: mailto:feedback@studio.example?subject=&body=", lines[2]);
		Assert.Equal("toast: saved", lines[3]);
		Assert.Equal("message: Title: text", lines[4]);
	}

	[Fact]
	public void AFailingAdCallIsReportedOnce() {
		Start();
		FeatureManager.exceptionFlag = true;
		AdScript.banner = null;
		Do("click pause", "click resume", "click pause", "click resume");
		string[] lines = printed.ToString().Split(Environment.NewLine);
		// Two printed lines plus the empty piece after the final newline, so the second failing
		// call reports nothing.
		Assert.Equal(3, lines.Length);
		Assert.StartsWith("toast: An exception", lines[0]);
		Assert.StartsWith("open URL: mailto:feedback@studio.example?subject=Exception%20Report&body=", lines[1]);
		Assert.Contains("AdScript.bannerShow", lines[1]);
	}
}
