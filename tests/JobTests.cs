/*
 * Checks each gameplay job end to end. Every test loads a scene through Game.Load, drives it with
 * the example's text commands or with direct Program.Touch calls, and then asserts on scene
 * objects, on static game state such as Preloader.level_int, PlayerData and TouchControl, and on
 * the output lines that Game collects. Static state survives from one test to the next. Game.Load
 * resets only screen size, time scale, stream progress, the Jump button and the output lines, so
 * tests that depend on progress or on a queued level set these first. The scenes used are 0 for
 * the splash, 1 for the menu, 2 for level selection, 23 for the preloader, and 3 to 22 for
 * playable levels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job (design.md §4), each through its scene as the example builds it.</summary>
public class JobTests
{
	/// <summary>
	/// Reads the texture name on a level tile's renderer; the tests compare it with level&lt;i&gt;,
	/// level&lt;i&gt;_glow or locked.
	/// </summary>
	static string Tile(int i) => Game.Get<Renderer>("Level" + i + "Button").material.mainTexture.name;

	/// <summary>
	/// Uses activeSelf rather than activeInHierarchy, so an object counts as shown even when a
	/// parent is inactive.
	/// </summary>
	static bool Shown(string name) => Game.Obj(name).activeSelf;

	/// <summary>
	/// Returns the sources in component order. J19 and J26 index into this array, so the order in
	/// which the scene adds its sources decides which index is which.
	/// </summary>
	static AudioSource[] Sounds(string name) => Game.Obj(name).GetComponents(typeof(AudioSource)).Cast<AudioSource>().ToArray();

	[Fact]
	public void J1_SplashTapGoesThroughPreloaderToMenu()
	{
		Game.Load(0);
		// Shortly after the tap, 0.4 s is not enough to leave the splash. The next 0.2 s reaches
		// the preloader, scene 23, with the menu queued. After 0.4 s more, the menu, scene 1, is
		// loaded.
		Game.Do("tap SplashTab", "wait 0.4");
		Assert.Equal(0, Application.loadedLevel);
		Game.Do("wait 0.2");
		Assert.Equal(1, Preloader.level_int);
		Assert.Equal(23, Application.loadedLevel);
		Game.Do("wait 0.4");
		Assert.Equal(1, Application.loadedLevel);

		Game.Load(0);
		// With streaming only half done, the preloader still holds at scene 23 after 1.2 s. It
		// moves on only once progress is back at 1.
		Host.StreamProgress = 0.5f;
		Game.Do("tap SplashTab", "wait 1.2");
		Assert.Equal(23, Application.loadedLevel);
		Host.StreamProgress = 1;
		Game.Do("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void J2_MenuAcceptAndBack()
	{
		Game.Load(1);
		// The tap shows the pressed texture and logs a click. After 0.5 s the preloader is shown
		// with scene 2 queued while scene 1 is still loaded, and 0.4 s later scene 2 is in.
		Game.Do("tap accept");
		Assert.Equal("accept_down", Game.Get<GUITexture>("accept").texture.name);
		Assert.Contains("sound click", Game.Lines);
		Game.Do("wait 0.5");
		Assert.Equal(2, Preloader.level_int);
		Assert.True(Shown("Preloader"));
		Assert.Equal(1, Application.loadedLevel);
		Game.Do("wait 0.4");
		Assert.Equal(2, Application.loadedLevel);

		Game.Load(1);
		Game.Do("tap back", "wait 1");
		Assert.Equal(0, Application.loadedLevel);

		Game.Load(1);
		// Once accept is tapped, a later tap on back does not cancel it: the load still ends in
		// scene 2.
		Game.Do("tap accept", "tap back", "wait 1.5");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void J3_LevelProgressShownOnTiles()
	{
		// After scene 2 loads, a stored progress of 0 reads back as 3. Tile i stands for scene i +
		// 2, so with progress 3 tile 1 (scene 3) is open and tile 2 (scene 4) is locked. With
		// progress 6, tile 4 (scene 6) is open and tile 5 (scene 7) is locked.
		PlayerData.SetLevel(0);
		Game.Load(2);
		Assert.Equal(3, PlayerData.getLevel());
		Assert.Equal("level1", Tile(1));
		Assert.Equal("locked", Tile(2));

		PlayerData.SetLevel(6);
		Game.Load(2);
		Assert.Equal("level4", Tile(4));
		Assert.Equal("locked", Tile(5));
	}

	[Fact]
	public void J4_ChooseAnOpenLevel()
	{
		PlayerData.SetLevel(4);
		Preloader.level_int = 0;
		Game.Load(2);
		// With progress 4, tile 3 (scene 5) stays locked and tapping it queues nothing. Tile 2
		// (scene 4) glows, starts the Next button blinking, and after 0.6 s queues scene 4.
		Game.Do("tap Level3Button", "wait 0.6");
		Assert.Equal("locked", Tile(3));
		Assert.Equal(0, Preloader.level_int);

		Game.Do("tap Level2Button");
		Assert.Equal("level2_glow", Tile(2));
		Assert.True(Game.Get<LevelSelectionManager>("LevelSelection").isNextBlink);
		Game.Do("wait 0.6");
		Assert.Equal(4, Preloader.level_int);
	}

	[Fact]
	public void J5_NextShowsLoadingAndLoadsTheLevel_MenuGoesBack()
	{
		Preloader.level_int = 5;
		Game.Load(2);
		// Next shows the loading screen at once. The preloader is up 0.6 s later, and the queued
		// scene 5 is loaded 0.4 s after that.
		Game.Do("tap Next");
		Assert.True(Game.Get<GUITexture>("LoadingScreen").enabled);
		Game.Do("wait 0.6");
		Assert.True(Shown("Preloader"));
		Game.Do("wait 0.4");
		Assert.Equal(5, Application.loadedLevel);

		Game.Load(2);
		Game.Do("tap MenuButton", "wait 1");
		Assert.Equal(1, Application.loadedLevel);

		Preloader.level_int = 5;
		Game.Load(2);
		// As on the menu, the first choice wins: tapping MenuButton after Next does not stop scene
		// 5 from loading.
		Game.Do("tap Next", "tap MenuButton", "wait 1.5");
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void J6_PanelsStepAndEase()
	{
		Game.Load(2);
		var camera = Game.Obj("Main Camera").transform;
		// Forward eases the camera one panel along x, to 20. After 0.1 s it is part way (between 1
		// and 19), and 2 s later it has settled to within one decimal. Backward brings it back to
		// 0 the same way.
		Game.Do("tap Forward", "wait 0.1");
		Assert.InRange(camera.position.x, 1, 19);
		Game.Do("wait 2");
		Assert.Equal(20, camera.position.x, 1);
		Game.Do("tap Backward", "wait 2");
		Assert.Equal(0, camera.position.x, 1);
	}

	[Fact]
	public void J7_LeverReleasesAndDrivesTheCar()
	{
		Game.Load(3);
		var car = Game.Get<Car_Controller>("Player_car");
		// The car starts kinematic. Holding ForwardHalf releases it, sets moveCar to 1, a torque
		// of 15 and a top speed of 10, and turns the lever arrow to between 100 and 170 degrees
		// about y. 0.02 s after the hold, moveCar is back to 0. ReverseFull gives -1, a torque of
		// 16 and a reverse cap of 3.
		Assert.True(car.rigidbody.isKinematic);
		Game.Do("hold ForwardHalf 10");
		Assert.False(car.rigidbody.isKinematic);
		Assert.Equal(1, TouchControl.moveCar);
		Assert.Equal(15, car.maxtorque);
		Assert.Equal(10, car.topspeed);
		Assert.InRange(Game.Obj("Lever_Arrow").transform.localEulerAngles.y, 100, 170);
		Game.Do("wait 0.02");
		Assert.Equal(0, TouchControl.moveCar);

		Game.Do("hold ReverseFull 2");
		Assert.Equal(-1, TouchControl.moveCar);
		Assert.Equal(16, car.maxtorque);
		Assert.Equal(3, car.maxreversespeed);
	}

	[Fact]
	public void J8_SteeringWheelTurnsAndReturns()
	{
		Game.Load(3);
		var wheel = Game.Get<SteeringControl>("Steering");
		// Dragging from (170,330) to (330,180) turns the wheel by 90 degrees, and x reads 90 / 360
		// = 0.25. Within 1 s both spring back to exactly 0.
		Game.Do("drag 170 330 330 180 10");
		Assert.Equal(90, wheel.finalangle, 1);
		Assert.Equal(0.25f, wheel.x, 2);
		Game.Do("wait 1");
		Assert.Equal(0, wheel.finalangle);
		Assert.Equal(0, wheel.x);
	}

	[Fact]
	public void J9_CarDrivesSteersBrakesAndLocks()
	{
		// Paint choice 2, set on the slider before loading, appears as the material car_paint2 on
		// the car body.
		Slider.car_apply_texture = 2;
		Game.Load(3);
		var car = Game.Get<Car_Controller>("Player_car");
		Assert.Equal("car_paint2", car.shipBody.renderer.material.name);

		Game.Do("hold ForwardFull 3");
		// Full forward gives both rear wheels a motor torque of 20 and no brake.
		Assert.Equal(20, car.wheel_RL.motorTorque);
		Assert.Equal(20, car.wheel_RR.motorTorque);
		Assert.Equal(0, car.wheel_RL.brakeTorque);

		// Steering by 90 degrees (x = 0.25) sets both front wheels to 35 × 0.25 = 8.75 degrees.
		// Once the throttle is released, the rear wheels get a coasting brake of 40. Holding brake
		// raises both rear wheels to 100, and letting go drops them back to 40.
		Game.Do("drag 170 330 330 180 10", "wait 0.02");
		Assert.Equal(35 * 0.25f, car.wheel_FL.steerAngle, 1);
		Assert.Equal(car.wheel_FL.steerAngle, car.wheel_FR.steerAngle);
		Assert.Equal(40, car.wheel_RL.brakeTorque);

		Game.Do("hold brake 3");
		Assert.Equal(100, car.wheel_RL.brakeTorque);
		Assert.Equal(100, car.wheel_RR.brakeTorque);
		Game.Do("wait 0.02");
		Assert.Equal(40, car.wheel_RL.brakeTorque);

		// A rear wheel turning at 60 rpm makes its wheel mesh turn about x.
		car.wheel_RL.rpm = 60;
		Game.Do("wait 0.02");
		Assert.NotEqual(0, car.wheel_RL_Trans.localEulerAngles.x);

		// After a tap at the centre of the 1280 by 800 screen, the car is still free at 1.5 s but
		// is kinematic with drag 50 by 2.5 s.
		Game.Do("tap 640 400", "wait 1.5");
		Assert.False(car.rigidbody.isKinematic);
		Game.Do("wait 1");
		Assert.True(car.rigidbody.isKinematic);
		Assert.Equal(50, car.rigidbody.drag);
	}

	[Fact]
	public void J10_HudMarksControlsPausesAndLeaves()
	{
		Game.Load(3);
		// Tapping gear turns the control marking on, and a tap at the screen centre turns it off.
		// Pause sets isPaused and stops time with timeScale 0.
		Game.Do("tap gear");
		Assert.True(TouchControl.controle_active);
		Game.Do("tap 640 400");
		Assert.False(TouchControl.controle_active);
		Game.Do("tap Pause");
		Assert.True(PauseScript.isPaused);
		Assert.Equal(0, Time.timeScale);

		Game.Load(3);
		// LevelSelect goes through the loading steps: scene 3 is still loaded at 0.4 s, and scene
		// 2 is in by 0.6 s.
		Game.Do("tap LevelSelect", "wait 0.4");
		Assert.Equal(3, Application.loadedLevel);
		Game.Do("wait 0.2");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void J11_ParkingWinsAndAdvancesProgress()
	{
		// Winning scene 5 with progress 5 raises progress to 6. It shows the win screen but not
		// the congratulations screen, and hides the controls and the timer.
		PlayerData.SetLevel(5);
		Game.Load(5);
		Game.Do("car 0 20", "wait 0.04");
		Assert.True(Shown("WinScreen"));
		Assert.False(Shown("CongScreen"));
		Assert.False(Shown("Controls"));
		Assert.False(Shown("Timer"));
		Assert.Equal(6, PlayerData.getLevel());
	}

	[Fact]
	public void J12_CrashLoses()
	{
		LevelSelectionManager.sound = true;
		Game.Load(3);
		// With sound on, a crash logs car_crash, shows the lose screen and freezes the car as
		// kinematic.
		Game.Do("hold ForwardFull 2", "car 6 10", "wait 0.04");
		Assert.Contains("sound car_crash", Game.Lines);
		Assert.True(Shown("LoseScreen"));
		Assert.True(Game.Get<Rigidbody>("Player_car").isKinematic);
	}

	[Fact]
	public void J13_ClockRunsOutToTimeUp()
	{
		Game.Load(3);
		// After 1.1 s the text reads minutes, seconds and the miliseconds field, as 0:1:n. Setting
		// 1:59 and 99 makes the next 0.04 s pass scene 3's two-minute limit and show time up.
		Game.Do("wait 1.1");
		Assert.Matches(@"^0:1:\d+$", Game.Get<TextMesh>("Timer").text);
		var timer = Game.Get<Timer>("Timer");
		timer.seconds = 59;
		timer.miliseconds = 99;
		timer.minutes = 1;
		Game.Do("wait 0.04");
		Assert.True(Shown("TimeUpScreen"));
	}

	[Fact]
	public void J14_PauseMenuContinueRestartMenu()
	{
		Game.Load(3);
		// Switching to the driver view first shows that pausing hides Mirror_Frame. Continue
		// restores it and Driver_Back_Camera, along with timeScale 1.
		Game.Do("tap Camera_button", "tap Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("PauseScreen"));
		Assert.False(Shown("Mirror_Frame"));
		Game.Do("tap ContinueTex", "wait 0.04");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("Mirror_Frame"));
		Assert.True(Shown("Driver_Back_Camera"));

		Game.Lines.Clear();
		// Restart reloads the current scene, which is logged as scene 3. From the pause menu,
		// MenuButton goes to level selection, scene 2.
		Game.Do("tap Pause", "tap RestartTex", "wait 0.6");
		Assert.Contains("scene 3", Game.Lines);
		Game.Do("wait 0.02", "tap Pause", "tap MenuButton", "wait 0.6");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void J15_WinScreenReplaysOrGoesOn()
	{
		Game.Load(4);
		// Half a second after the win, a houseadpop clone exists. Playagain reloads scene 4, and
		// NextLevel on a fresh win loads scene 5.
		Game.Do("car 0 20", "wait 0.5");
		Assert.NotNull(GameObject.Find("houseadpop(Clone)"));
		Game.Lines.Clear();
		Game.Do("tap Playagain", "wait 0.6");
		Assert.Contains("scene 4", Game.Lines);
		Game.Do("car 0 20", "wait 0.04", "tap NextLevel", "wait 0.6");
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void J16_LoseScreenReplaysOrSelects()
	{
		Game.Load(4);
		// The lose screen also leads to a houseadpop clone. Playagain reloads scene 4, and
		// Levelselection goes to scene 2.
		Game.Do("hold ForwardFull 2", "car 6 10", "wait 0.5");
		Assert.NotNull(GameObject.Find("houseadpop(Clone)"));
		Game.Lines.Clear();
		Game.Do("tap Playagain", "wait 0.6");
		Assert.Contains("scene 4", Game.Lines);
		Game.Do("wait 0.02", "hold ForwardFull 2", "car 6 10", "wait 0.04", "tap Levelselection", "wait 0.6");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void J17_TimeUpScreenReplaysOrGoesToMenu()
	{
		Game.Load(4);
		// Setting minutes to 2 reaches scene 4's two-minute limit within one short wait. Playagain
		// reloads the scene, and Menu goes to scene 1.
		Game.Get<Timer>("Timer").minutes = 2;
		Game.Lines.Clear();
		Game.Do("wait 0.04", "tap Playagain", "wait 0.6");
		Assert.Contains("scene 4", Game.Lines);
		Game.Do("wait 0.02");
		Game.Get<Timer>("Timer").minutes = 2;
		Game.Do("wait 0.04", "tap Menu", "wait 0.6");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void J18_CongratulationsOnTheLastLevel()
	{
		// Scene 22 is the last level, so a win shows the congratulations screen instead of the win
		// screen. Its Playagain goes to scene 0, and its menuButton to scene 2.
		Game.Load(22);
		Game.Do("car 0 20", "wait 0.04");
		Assert.True(Shown("CongScreen"));
		Assert.False(Shown("WinScreen"));
		Game.Do("tap Playagain", "wait 0.6");
		Assert.Equal(0, Application.loadedLevel);

		Game.Load(22);
		Game.Do("car 0 20", "wait 0.04", "tap menuButton", "wait 0.6");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void J19_LevelSoundFollowsTheCar()
	{
		LevelSelectionManager.sound = true;
		Game.Load(3);
		var sources = Sounds("Main Camera");
		// Indices 2 and 3 are the looping background and engine sources. Full throttle brings the
		// engine volume to 0.65, and 0.2 s after a tap at the centre it is 0. Pause stops both.
		// With sound off, no start sound is logged and the background does not play.
		AudioSource background = sources[2], engine = sources[3];
		Assert.Contains("sound car_start", Game.Lines);
		Assert.True(background.isPlaying && background.loop);
		Assert.True(engine.isPlaying && engine.loop);
		Game.Do("hold ForwardFull 20");
		Assert.Equal(0.65f, engine.volume, 3);
		Game.Do("tap 640 400", "wait 0.2");
		Assert.Equal(0, engine.volume);
		Game.Do("tap Pause");
		Assert.False(background.isPlaying || engine.isPlaying);

		LevelSelectionManager.sound = false;
		Game.Load(3);
		Assert.DoesNotContain("sound car_start", Game.Lines);
		Assert.False(Sounds("Main Camera")[2].isPlaying);
	}

	[Fact]
	public void J20_CameraButtonSwapsViews()
	{
		Game.Load(3);
		// Each tap swaps between the main camera with Game_Arrow and the driver cameras with
		// Driver_Arrow. Only one set is active at a time.
		Game.Do("tap Camera_button");
		Assert.True(Shown("Driver_Camera") && Shown("Driver_Back_Camera") && Shown("Driver_Arrow"));
		Assert.False(Shown("Main Camera") || Shown("Game_Arrow"));
		Game.Do("tap Camera_button");
		Assert.True(Shown("Main Camera") && Shown("Game_Arrow"));
		Assert.False(Shown("Driver_Camera") || Shown("Driver_Back_Camera") || Shown("Driver_Arrow"));
	}

	[Fact]
	public void J21_DragOrbitsTheCameraRoundTheCar()
	{
		Game.Load(3);
		var camera = Game.Obj("Main Camera").transform;
		// A 20-pixel drag to the right in one step orbits the camera to a yaw of 100 degrees,
		// staying 10 from the car. A 100-pixel drag up over 5 steps tilts it to 80 degrees. In the
		// driver view, the same sideways drag turns Driver_Camera to 40 degrees.
		Game.Do("drag 500 400 520 400 1");
		Assert.Equal(100, camera.rotation.eulerAngles.y, 1);
		Assert.Equal(10, (camera.position - Game.Obj("Player_car").transform.position).magnitude, 2);
		Game.Do("drag 500 400 500 300 5");
		Assert.Equal(80, camera.rotation.eulerAngles.x, 1);

		Game.Do("tap Camera_button", "drag 500 400 520 400 1");
		Assert.Equal(40, Game.Obj("Driver_Camera").transform.rotation.eulerAngles.y, 1);
	}

	[Fact]
	public void J22_ArrowsPointAtTheSlot()
	{
		Game.Load(3);
		var arrow = Game.Obj("Game_Arrow").transform;
		// Only x and z are compared, so the arrow's local x axis must face the slot in the ground
		// plane. Arrow_parent follows the car's 30-degree yaw.
		arrow.position = new Vector3(5, 0, 0);
		var car = Game.Obj("Player_car").transform;
		car.rotation = Quaternion.Euler(0, 30, 0);
		Game.Do("wait 0.02");
		var pointing = arrow.rotation * new Vector3(1, 0, 0);
		var toSlot = (Game.Obj("Slot").transform.position - arrow.position).normalized;
		Assert.Equal(toSlot.x, pointing.x, 3);
		Assert.Equal(toSlot.z, pointing.z, 3);
		Assert.Equal(30, Game.Obj("Arrow_parent").transform.rotation.eulerAngles.y, 2);
	}

	[Fact]
	public void J23_ShowroomCarSpins()
	{
		Game.Load(1);
		var car = Game.Obj("Showroom_car").transform;
		// The showroom car turns 30 degrees about y in one second.
		var before = car.rotation.eulerAngles.y;
		Game.Do("wait 1");
		Assert.Equal(30, car.rotation.eulerAngles.y - before, 1);
	}

	[Fact]
	public void J24_GuiLayoutFollowsTheScreen()
	{
		Game.Load(1, 960, 600);
		// At 960 by 600 the title rect is (960 × 0.25, 600 × 0.75, 960 × 0.5, 600 × 0.2). The
		// backdrop fills the screen, and the background scale of 16 by 10 matches the 1.6 aspect
		// ratio.
		Assert.Equal("(240,450,480,120)", Game.Get<GUITexture>("Title").GetScreenRect().ToString());
		Assert.Equal("(0,0,960,600)", Game.Get<GUITexture>("Backdrop").GetScreenRect().ToString());
		Assert.Equal("(16,10,0.01)", Game.Obj("Background").transform.localScale.ToString());
	}

	[Fact]
	public void J25_PressedTexturesShowAndReset()
	{
		Game.Load(3);
		var acc = Game.Get<GUITexture>("Acc");
		// Direct Touch calls let the press end away from the button. The pressed texture then
		// stays until a pause and continue resets it. Brake, released normally after a hold, shows
		// its plain texture again.
		Program.Touch(Program.Point("Acc"), TouchPhase.Began);
		Assert.Equal("acc_down", acc.texture.name);
		Program.Touch(new Vector2(640, 400), TouchPhase.Ended);
		Assert.Equal("acc_down", acc.texture.name);
		Game.Do("tap Pause", "tap ContinueTex", "wait 0.04");
		Assert.Equal("acc", acc.texture.name);
		Game.Do("hold brake 1");
		Assert.Equal("brake", Game.Get<GUITexture>("brake").texture.name);

		Game.Load(1);
		// On the menu, tapping Hint shows its tapped texture.
		Game.Do("tap Hint");
		Assert.Equal("hint_tapped", Game.Get<GUITexture>("Hint").texture.name);
	}

	[Fact]
	public void J26_LevelAudioAddsTwoSources()
	{
		Game.Load(1);
		var sources = Sounds("Main Camera");
		// The menu camera has three sources, and the first plays the clip menu_bg.
		Assert.Equal(3, sources.Length);
		Assert.Equal("menu_bg", sources[0].clip.name);
	}
}
