// The example's scenes: what the engine's scene files would hold, built in code, each script wired as
// the inspector would. Textures, clips and materials are blank placeholders named after what they show.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>Registers a builder for each scene index: 0 splash, 1 menu, 2 level selection, 3..22 the levels, 23 the preloader.</summary>
	public static void Register()
	{
		// Every index from 3 to 22 runs the same LevelScene, so here the levels differ only by the
		// index Host.Load records in Application.loadedLevel.
		Host.Register(0, SplashScene);
		Host.Register(1, MenuScene);
		Host.Register(2, SelectionScene);
		for (var i = 3; i <= 22; i++)
			Host.Register(i, LevelScene);
		Host.Register(23, PreloaderScene);
	}

	static T Add<T>(GameObject o) where T : Component => (T)o.AddComponent(typeof(T));

	/// <summary>
	/// Fills fields by name through reflection, for the numbered fields set in loops below;
	/// GetField finds only public fields, so a misspelt name gives null and SetValue throws, which
	/// stops the scene's builder.
	/// </summary>
	static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);

	/// <summary>
	/// Blank objects carry only a name, and that name is what Look prints for them.
	/// </summary>
	static Texture Tex(string name) => new Texture { name = name };

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static GameObject Make(string name, Vector3 position, GameObject parent = null)
	{
		var o = new GameObject(name);
		o.transform.position = position;
		if (parent != null)
			o.transform.parent = parent.transform;
		return o;
	}

	/// <summary>A GUITexture centred at (x, y) in screen fractions, w by h pixels.</summary>
	static GUITexture Gui(string name, float x, float y, float w, float h, GameObject parent = null)
	{
		var gui = Add<GUITexture>(Make(name, new Vector3(x, y, 0), parent));
		// Gui("accept", 0.7, 0.2, 200, 100) gets inset (-100, -50, 200, 100), so on the 1280 by
		// 800 screen GetScreenRect is (796, 110, 200, 100), centred on (896, 160).
		gui.pixelInset = new Rect(-w / 2, -h / 2, w, h);
		// The texture takes the object's name in lower case: accept for accept, acc for Acc.
		gui.texture = Tex(name.ToLowerInvariant());
		return gui;
	}

	static Renderer Mesh(string name, string texture, Vector3 position, GameObject parent = null)
	{
		var mesh = Add<Renderer>(Make(name, position, parent));
		mesh.material = new Material { name = texture, mainTexture = Tex(texture) };
		return mesh;
	}

	static GameObject Box(GameObject o, float x, float y, float z, bool trigger = false)
	{
		var box = Add<Collider>(o);
		// Size is in world units around the object's position, since center stays zero.
		box.size = new Vector3(x, y, z);
		// A trigger box sends OnTriggerEnter when a collider with a rigidbody meets it; a solid
		// box sends OnCollisionEnter only when one side is a non-kinematic body.
		box.isTrigger = trigger;
		return o;
	}

	static Camera Cam(string name, Vector3 position, bool orthographic, GameObject parent = null)
	{
		var camera = Add<Camera>(Make(name, position, parent));
		// orthographicSize keeps its default 5, so an orthographic camera spans 10 units of height
		// and 16 of width on the 1280 by 800 screen.
		camera.orthographic = orthographic;
		return camera;
	}

	static void SplashScene()
	{
		// The tag lets Camera.mainCamera find this camera.
		Cam("Main Camera", new Vector3(0, 0, -10), false).tag = "MainCamera";
		Cam("UICamera", new Vector3(0, 0, -10), true);
		// At size 5 the 16 by 10 box fills UICamera's whole view, so every screen point seen
		// through that camera falls on it.
		Box(Make("SplashTab", new Vector3()), 16, 10, 1);
		var splash = Gui("Splash", 0.5f, 0.5f, 1280, 800);
		var script = Add<SPlashScreen>(splash.gameObject);
		script.Splash_screen = splash;
		// 1 is the menu's index in Register.
		script.Next_Screen = 1;
		script.audio_clip = Clip("splash");
	}

	static void MenuScene()
	{
		var camera = Cam("Main Camera", new Vector3(0, 0, -10), true);
		camera.tag = "MainCamera";
		Add<AudioSource>(camera.gameObject);
		Add<LevelAudio>(camera.gameObject).bg_clip = Clip("menu_bg");
		Add<MeshScale>(Mesh("Background", "background", new Vector3(0, 0, 5)).gameObject).myCamera = camera;
		var backdrop = Gui("Backdrop", 0, 0, 0, 0);
		Add<Fullscreen>(backdrop.gameObject).backend_texture = backdrop;
		var title = Add<UI>(Gui("Title", 0.5f, 0.85f, 960, 240).gameObject);
		title.anchorx = MUIxAnchor.Center;
		title.anchory = MUIyAnchor.Center;
		title.xpercentage = -0.25f;
		title.ypercentage = -0.1f;
		Add<CarRotation>(Mesh("Showroom_car", "car_body", new Vector3()).gameObject).rotation_speed = 30;
		var accept = Gui("accept", 0.7f, 0.2f, 200, 100);
		var back = Gui("back", 0.3f, 0.2f, 200, 100);
		var menu = Make("Menu", new Vector3());
		Add<AudioSource>(menu);
		var selection = Add<UISelection>(menu);
		selection.accept = accept;
		selection.back = back;
		selection.accept_down_texture = Tex("accept_down");
		selection.back_down_texture = Tex("back_down");
		selection.audio_clip = Clip("click");
		// By Register's indices, 2 is the level selection and 0 the splash.
		selection.gamelevel = 2;
		selection.backlevel = 0;
		Add<LightIntensity>(Make("Light", new Vector3(0, 10, 0)));
		var hint = Gui("Hint", 0.5f, 0.5f, 200, 100);
		var test = Add<Test>(hint.gameObject);
		test.hi = hint;
		test.hello = Tex("hint_tapped");
	}

	/// <summary>Three panels 20 units apart, eight tiles a panel; the camera shows one panel at a time.</summary>
	static void SelectionScene()
	{
		var camera = Cam("Main Camera", new Vector3(0, 0, -10), true);
		camera.tag = "MainCamera";
		Add<AudioSource>(camera.gameObject);
		var slider = Add<LevelSlider>(camera.gameObject);
		slider.speed = 5;
		slider.audio_clip = Clip("click");
		var panels = new GameObject[3];
		for (var k = 0; k < 3; k++)
		{
			// transform1 to transform3 and Panel_1 to Panel_3 are filled by name; anchor and panel
			// k both sit at x 20k, so the panels stand at 0, 20 and 40.
			Set(slider, "transform" + (k + 1), Make("Anchor" + (k + 1), new Vector3(20 * k, 0, 0)).transform);
			panels[k] = Make("Panel_" + (k + 1), new Vector3(20 * k, 0, 0));
			Set(slider, "Panel_" + (k + 1), panels[k].transform);
		}
		slider.forward_gui_texture = Gui("Forward", 0.95f, 0.5f, 80, 120);
		slider.backward_gui_texture = Gui("Backward", 0.05f, 0.5f, 80, 120);
		var locked = Tex("locked");
		// 21 slots so that tile i sits at index i; index 0 stays null.
		var tiles = new Renderer[21];
		for (var i = 1; i <= 20; i++)
		{
			// Level 11 gives panel 1, place 2, so x = 20 - 4.5 + 6 = 21.5 and y = 1.5; places 0 to
			// 3 form the top row and 4 to 7 the bottom, in columns at -4.5, -1.5, 1.5 and 4.5 from
			// the panel's x, and the third panel gets only levels 17 to 20.
			int panel = (i - 1) / 8, place = (i - 1) % 8;
			tiles[i] = Mesh("Level" + i + "Button", "level" + i, new Vector3(20 * panel - 4.5f + 3 * (place % 4), place < 4 ? 1.5f : -1.5f, 0), panels[panel]);
			Box(tiles[i].gameObject, 2, 2, 0.5f);
		}
		var next = Gui("Next", 0.85f, 0.1f, 160, 80);
		var menuButton = Gui("MenuButton", 0.15f, 0.1f, 160, 80);
		var selection = Make("LevelSelection", new Vector3());
		Add<AudioSource>(selection);
		var manager = Add<LevelSelectionManager>(selection);
		for (var i = 1; i <= 20; i++)
		{
			Set(manager, "Level" + i, tiles[i].gameObject);
			// The tile's own texture is stored before the lines below swap it for locked; reading
			// it afterwards would store the locked texture instead.
			Set(manager, "_level" + i, tiles[i].material.mainTexture);
			Set(manager, "_level" + i + "_glow", Tex("level" + i + "_glow"));
			// Level i loads scene i + 2, so level 1 is scene 3 and level 20 is scene 22, the range
			// Register gives LevelScene.
			Set(manager, "Level_" + i, i + 2);
			// Only level 1 shows its own picture at the start.
			if (i > 1)
				tiles[i].material.mainTexture = locked;
		}
		manager.Back_Screen = 1;
		manager.audio_clip = Clip("click");
		manager.nextButton = next;
		manager.menuButton = menuButton;
		var loading = Gui("LoadingScreen", 0.5f, 0.5f, 1280, 800);
		// Only the GUITexture is hidden; ShowLoadingScreen turns it back on.
		loading.enabled = false;
		Add<LoadingScreen>(loading.gameObject);
	}

	/// <summary>
	/// The car starts at the origin facing +z; the slot's corners are at x ±1, z 18 and 22, and two
	/// obstacles stand beside the way. The lever is seen through its own camera, far from the yard.
	/// </summary>
	static void LevelScene()
	{
		// Main Camera stands behind and above the car's start at (0, 0.5, 0); the driver and rear
		// cameras sit at head height, the rear one turned to face -z.
		var main = Cam("Main Camera", new Vector3(0, 6, -12), false);
		main.tag = "MainCamera";
		var orbit = Add<Camera_rotation>(main.gameObject);
		var driver = Cam("Driver_Camera", new Vector3(0, 1.5f, 0), false);
		Add<CameraOrbit>(driver.gameObject);
		var back = Cam("Driver_Back_Camera", new Vector3(0, 1.5f, 0), false);
		back.transform.rotation = Quaternion.Euler(0, 180, 0);
		var mirror = Gui("Mirror_Frame", 0.5f, 0.92f, 320, 100);

		// The 2.2 by 1 by 4.4 box is the car's hit box, and the Rigidbody added next is not
		// kinematic, so the car sets off OnCollisionEnter with solid boxes and OnTriggerEnter with
		// the corner markers.
		var car = Box(Make("Player_car", new Vector3(0, 0.5f, 0)), 2.2f, 1, 4.4f);
		car.tag = "PlayerCar";
		Add<Rigidbody>(car);
		orbit.target = car.transform;
		var drive = Add<Car_Controller>(car);
		foreach (var n in new[] { "FL", "FR", "RL", "RR" })
		{
			// Colliders leaves wheel colliders out, so these four at the car's centre never take
			// part in overlaps or raycasts.
			var wheel = Add<WheelCollider>(Make("wheel_" + n, car.transform.position, car));
			wheel.radius = 0.4f;
			// The controller's fields wheel_FL, wheel_FL_Trans and the rest are filled by name.
			Set(drive, "wheel_" + n, wheel);
			Set(drive, "wheel_" + n + "_Trans", Mesh("wheel_" + n + "_mesh", "wheel", car.transform.position, car).transform);
		}
		drive.shipBody = Mesh("Body", "car_body", car.transform.position, car).gameObject;
		for (var i = 1; i <= 4; i++)
			drive.shipBodyMaterial.Add(new Material { name = "car_paint" + i, mainTexture = Tex("car_paint" + i) });
		var parked = Add<Car_parked>(car);

		var corners = new[] { typeof(Top_left), typeof(Top_right), typeof(Bottom_left), typeof(Bottom_right) };
		for (var i = 0; i < 4; i++)
			Box(Make(corners[i].Name, new Vector3(i % 2 == 0 ? -1 : 1, 0.5f, i < 2 ? 22 : 18)), 0.5f, 2, 0.5f, true).AddComponent(corners[i]);
		var slot = Mesh("Slot", "slot", new Vector3(0, 0, 20)).gameObject;
		// The wall spans x 5 to 7 and the parked car x -5.1 to -2.9, so the car's 2.2-wide box
		// driving up x 0 passes between them; touching either sends OnCollisionEnter to both
		// sides.
		Box(Make("Wall", new Vector3(6, 0.5f, 10)), 2, 1, 2).tag = "Collision";
		Box(Make("Parked_car", new Vector3(-4, 0.5f, 20)), 2.2f, 1, 4.4f).tag = "Collision";

		var arrows = Make("Arrow_parent", car.transform.position);
		Add<Arrow_parent>(arrows).Player_plane = car.transform;
		// Both arrows hang 3 units up under Arrow_parent, which is handed the car's transform, and
		// both are aimed at the slot mesh.
		GameObject Arrow(string name)
		{
			var arrow = Mesh(name, "arrow", new Vector3(0, 3, 0), arrows);
			var point = Add<DirectionalArrow>(arrow.gameObject);
			point.targetGameObject = slot;
			point.Arrow = arrow.transform;
			return arrow.gameObject;
		}
		var gameArrow = Arrow("Game_Arrow");
		var driverArrow = Arrow("Driver_Arrow");

		var controls = Make("Controls", new Vector3());
		Add<AudioSource>(controls);
		var touch = Add<TouchControl>(controls);
		touch.audio_clip = Clip("click");
		touch.Acc = Gui("Acc", 0.92f, 0.4f, 120, 160, controls);
		touch.brake = Gui("brake", 0.92f, 0.16f, 120, 160, controls);
		// Each pedal's MouseDown gets its normal texture and a tap texture named after the pedal
		// plus _down.
		foreach (var pedal in new[] { touch.Acc, touch.brake })
		{
			var press = Add<MouseDown>(pedal.gameObject);
			press.originalTexture = pedal.texture;
			press.tapTexture = Tex(pedal.name.ToLowerInvariant() + "_down");
		}
		touch.gear = Gui("gear", 0.8f, 0.16f, 100, 100, controls);
		touch.levelselection = Gui("LevelSelect", 0.06f, 0.92f, 100, 100, controls);
		touch.pauseButton = Gui("Pause", 0.84f, 0.9f, 100, 100, controls);
		// The joystick area has no size and sits at the bottom-left corner.
		touch.joystick_area = Gui("Joystick_area", 0, 0, 0, 0, controls);
		touch.joystick_area_tran = touch.joystick_area.transform;
		var cameraButton = Gui("Camera_button", 0.94f, 0.9f, 100, 100, controls);
		touch.camera_change = cameraButton;
		Add<AudioSource>(cameraButton.gameObject);
		var change = Add<Change_camera>(cameraButton.gameObject);
		change.camera_gui = cameraButton;
		change.camera_scene = main.gameObject;
		change.camera_driver = driver.gameObject;
		change.camera_driver_back = back.gameObject;
		change.GameDirectionalArrow = gameArrow;
		change.DiverDirectionalArrow = driverArrow;
		change.audio_clip = Clip("click");

		// Lever_Camera looks along +z from (100, 0, -10); at size 5 a unit is 80 pixels, so the
		// notches at x 103 fall at screen x 880.
		var leverCamera = Cam("Lever_Camera", new Vector3(100, 0, -10), true, controls);
		var notches = new[] { "ForwardFull", "ForwardHalf", "ForwardSlow", "ReverseSlow", "ReverseHalf", "ReverseFull" };
		for (var i = 0; i < 6; i++)
			Box(Make(notches[i], new Vector3(103, i < 3 ? 3.5f - i : 1.5f - i, 0), controls), 1.5f, 0.9f, 1);
		var leverArrow = Mesh("Lever_Arrow", "lever_arrow", new Vector3(103, 0, 0), controls);
		leverArrow.transform.rotation = Quaternion.Euler(0, 180, 270);
		var lever = Add<RayCastController>(Make("Lever", new Vector3(103, 0, 0), controls));
		lever.cam1 = leverCamera;
		lever.Arrow = leverArrow.transform;
		lever.boat = car.rigidbody;

		// The fractions 175/1280 and 175/800 put the centre at pixel (175, 175), so the 350-pixel
		// wheel's rect starts at the screen's bottom-left corner.
		var steering = Gui("Steering", 175f / 1280, 175f / 800, 350, 350);
		Add<SteeringControl>(steering.gameObject).wheel = new Texture2D { name = "steering_wheel" };
		drive.joystickControl = steering;
		var clock = Make("Timer", new Vector3());
		Add<TextMesh>(clock);
		Add<Timer>(clock);

		parked.winscreen = Overlay("WinScreen", typeof(WinScreen), "Playagain", "NextLevel");
		parked.losescreen = Overlay("LoseScreen", typeof(LoseScreen), "Playagain", "Levelselection");
		// 2 is the level selection scene.
		Set(parked.losescreen.GetComponent(typeof(LoseScreen)), "_levelselection", 2);
		parked.timeupscreen = Overlay("TimeUpScreen", typeof(TimeUpScreen), "Playagain", "Menu");
		parked.congscreen = Overlay("CongScreen", typeof(GameWin), "Playagain", "menuButton");
		parked.pausescreen = Overlay("PauseScreen", typeof(PauseMenuScreen), "ContinueTex", "RestartTex", "MenuButton");
		parked.control = controls;
		parked.timer = clock;
		parked.wheelController = steering.gameObject;
		parked.car_start = Clip("car_start");
		parked.car_crash_clip = Clip("car_crash");
		parked.BG_clip = Clip("level_bg");
		parked.Acc = Clip("engine");
		parked._Acc = touch.Acc;

		// PauseScript shares the pause overlay with Car_parked and also gets the mirror frame and
		// the rear camera.
		var pause = Add<PauseScript>(Make("Pause", new Vector3()));
		pause.pausescreen = parked.pausescreen;
		pause.mirrorframe = mirror.gameObject;
		pause.driverbackcamera = back.gameObject;
	}

	/// <summary>A hidden screen with its script and a row of buttons, each named as the script's field.</summary>
	static GameObject Overlay(string name, Type script, params string[] buttons)
	{
		var screen = Make(name, new Vector3());
		Add<AudioSource>(screen);
		var component = screen.AddComponent(script);
		// Every overlay script gets audio_clip; a script without that public field makes Set
		// throw.
		Set(component, "audio_clip", Clip("click"));
		// Button i sits at x 0.3 + 0.2i and height 0.45, so three buttons land at 0.3, 0.5 and
		// 0.7; each is made as a child of the screen.
		for (var i = 0; i < buttons.Length; i++)
			Set(component, buttons[i], Gui(buttons[i], 0.3f + 0.2f * i, 0.45f, 200, 100, screen));
		// The screen is turned off while the scene is still being built, so Host skips waking it;
		// its scripts get Awake and OnEnable only when it is shown later.
		screen.SetActive(false);
		return screen;
	}

	static void PreloaderScene()
	{
		var gui = Gui("Preloader", 0.5f, 0.5f, 200, 200);
		var preloader = Add<Preloader>(gui.gameObject);
		preloader.loading_gui_texture = gui;
		// The four loading frames and a playRate of 2 are handed to the Preloader.
		preloader.texture = new[] { Tex("loading1"), Tex("loading2"), Tex("loading3"), Tex("loading4") };
		preloader.playRate = 2;
	}
}
