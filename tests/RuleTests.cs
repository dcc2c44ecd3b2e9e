/*
 * Pins down the edge rules that the job tests rest on: defaults for out-of-range ids, slider ends,
 * angle wrapping, GUI anchors, timer limits per scene, steering across the 0/360 seam, speed caps
 * and the handbrake, corner triggers, which end state wins, and preloader timing. It drives scenes
 * the way JobTests does, but also sets static flags such as Car_parked's corner flags directly.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on, each taking a path no job test takes.</summary>
public class RuleTests
{
	static bool Shown(string name) => Game.Obj(name).activeSelf;

	/// <summary>
	/// Sets all four corner flags, which the tests treat as the car being parked.
	/// </summary>
	static void Park() => Car_parked._lefttop = Car_parked._righttop = Car_parked._leftbottom = Car_parked._rightbottom = true;

	[Fact]
	public void PlayerData_EndsAndUnknownIdsGiveDefaults()
	{
		// The next level after TWENTY wraps to ONE. Progress 2 and 23 lie outside scenes 3..22 and
		// give ONE. An undefined LEVEL gives scene 0, and slider ids 0 and 5 give ONE.
		Assert.Equal(LEVEL.ONE, PlayerData.getCurrentNextLevel(LEVEL.TWENTY));
		Assert.Equal(LEVEL.ONE, PlayerData.getLevelMode(2));
		Assert.Equal(LEVEL.ONE, PlayerData.getLevelMode(23));
		Assert.Equal(0, PlayerData.getCurrentLevel((LEVEL)20));
		Assert.Equal(SLIDER_MODE.ONE, PlayerData.GetModeID(0));
		Assert.Equal(SLIDER_MODE.ONE, PlayerData.GetModeID(5));
	}

	[Fact]
	public void LevelSlider_StopsAtTheEnds()
	{
		Game.Load(2);
		var slider = Game.Get<LevelSlider>("Main Camera");
		// At the last mode, a positive step stays at THREE; at the first, a negative step stays at
		// ONE.
		Assert.Equal(LEVEL_SLIDER_MODE.THREE, slider.PositiveswitchMovement(LEVEL_SLIDER_MODE.THREE));
		Assert.Equal(LEVEL_SLIDER_MODE.ONE, slider.NegativeswitchMovement(LEVEL_SLIDER_MODE.ONE));
	}

	[Fact]
	public void CameraRotation_ClampAngleWrapsOneTurnOnly()
	{
		// The angle is wrapped by 360 only once before clamping. So 400 becomes 40, which is
		// within -20..80. 800 becomes 440 and is not wrapped again. -400 becomes -40 and clamps to
		// -20. 100 needs no wrap and clamps to 80.
		Assert.Equal(40, Camera_rotation.ClampAngle(400, -20, 80));
		Assert.Equal(440, Camera_rotation.ClampAngle(800, 0, 720));
		Assert.Equal(-20, Camera_rotation.ClampAngle(-400, -20, 80));
		Assert.Equal(80, Camera_rotation.ClampAngle(100, -20, 80));
	}

	[Fact]
	public void GuiRelative_RightAndBottomNegate_CenterActsAsLeftOrTop()
	{
		// 10% of 1920 is 192: Right negates it, while Center gives the same positive offset that
		// Left would. 10% of 1200 works the same way for Bottom and Center.
		Assert.Equal(-192, GUIRelative.xPercentFrom(MUIxAnchor.Right, 1920, 0.1f), 3);
		Assert.Equal(192, GUIRelative.xPercentFrom(MUIxAnchor.Center, 1920, 0.1f), 3);
		Assert.Equal(-120, GUIRelative.yPercentFrom(MUIyAnchor.Bottom, 1200, 0.1f), 3);
		Assert.Equal(120, GUIRelative.yPercentFrom(MUIyAnchor.Center, 1200, 0.1f), 3);
	}

	[Fact]
	public void Timer_TwoMinutesBelowScene18_FourFrom18()
	{
		// Scene 17 runs out at 2 minutes. Scene 18 is not out at 3 minutes, but is at 4.
		foreach (var (scene, minutes, up) in new[] { (17, 2, true), (18, 3, false), (18, 4, true) })
		{
			Game.Load(scene);
			Game.Get<Timer>("Timer").minutes = minutes;
			Game.Do("wait 0.02");
			Assert.Equal(up, Timer.timeup);
		}
	}

	/// <summary>A point on the steering wheel, degrees counted as the wheel counts them (GUI y down).</summary>
	static Vector2 At(double degrees) =>
		new Vector2(170 + 100 * (float)Math.Cos(degrees * Math.PI / 180), 180 - 100 * (float)Math.Sin(degrees * Math.PI / 180));

	[Fact]
	public void SteeringControl_TurnsTheShortWayAcrossTheSeamAndStaysWithin360()
	{
		Game.Load(3);
		var wheel = Game.Get<SteeringControl>("Steering");
		// Going from 350 to 10 degrees turns the wheel 20 degrees the short way, not -340. Eight
		// more quarter turns would reach 20 + 720 = 740, but the angle stops at 360. Sixteen
		// quarter turns back stop at -360.
		Program.Touch(At(350), TouchPhase.Began);
		Program.Touch(At(10), TouchPhase.Moved);
		Assert.Equal(20, wheel.finalangle, 2);
		for (var i = 1; i <= 8; i++)
			Program.Touch(At(10 + 90 * i), TouchPhase.Moved);
		Assert.Equal(360, wheel.finalangle);
		for (var i = 1; i <= 16; i++)
			Program.Touch(At(10 - 90 * i), TouchPhase.Moved);
		Assert.Equal(-360, wheel.finalangle);
	}

	[Fact]
	public void CarController_SpeedCapsCutTorque_HandbrakeOverridesCoastBrake()
	{
		Game.Load(3);
		var car = Game.Get<Car_Controller>("Player_car");
		// At 100 rpm a rear wheel is over the forward cap, so full throttle gives no torque. At
		// -20 rpm, reverse gives none either. With no input the coasting brake is 40, and holding
		// Jump raises both rear brakes to 100.
		car.wheel_RL.rpm = 100;
		Game.Do("hold ForwardFull 2");
		Assert.Equal(1, TouchControl.moveCar);
		Assert.Equal(0, car.wheel_RL.motorTorque);

		car.wheel_RL.rpm = -20;
		Game.Do("wait 0.02", "hold ReverseFull 2");
		Assert.Equal(-1, TouchControl.moveCar);
		Assert.Equal(0, car.wheel_RR.motorTorque);

		Game.Do("wait 0.04");
		Assert.Equal(40, car.wheel_RL.brakeTorque);
		Host.SetButton("Jump", true);
		Game.Do("wait 0.02");
		Assert.Equal(100, car.wheel_RL.brakeTorque);
		Assert.Equal(100, car.wheel_RR.brakeTorque);
	}

	[Fact]
	public void CornerTriggers_ANonCarObjectClearsTheCorner()
	{
		Game.Load(3);
		// The wall, given a Rigidbody and placed on each corner trigger in turn, clears only that
		// corner's flag. The other three stay set.
		var intruder = Game.Obj("Wall");
		intruder.AddComponent(typeof(Rigidbody));
		var corners = new (string name, Func<bool> set)[]
		{
			("Top_left", () => Car_parked._lefttop), ("Top_right", () => Car_parked._righttop),
			("Bottom_left", () => Car_parked._leftbottom), ("Bottom_right", () => Car_parked._rightbottom),
		};
		foreach (var (name, set) in corners)
		{
			Park();
			intruder.transform.position = Game.Obj(name).transform.position;
			Game.Do("wait 0.02");
			Assert.False(set());
			Assert.Equal(3, corners.Count(c => c.set()));
		}
	}

	[Fact]
	public void CarParked_ParkedBeatsCrash_CrashBeatsTimeUp_TimeUpBeatsPause_ProgressOnlyFromTheFurthest()
	{
		Game.Load(3);
		Park();
		// With parked and collision both set, the win screen shows. Collision together with time
		// up gives the lose screen. Pausing after time up still shows the time-up screen. With
		// progress 8, winning scene 4 leaves progress at 8.
		Game.Get<Car_parked>("Player_car")._collision = true;
		Game.Do("wait 0.02");
		Assert.True(Shown("WinScreen"));
		Assert.False(Shown("LoseScreen"));

		Game.Load(3);
		Game.Get<Car_parked>("Player_car")._collision = true;
		Game.Get<Timer>("Timer").minutes = 2;
		Game.Do("wait 0.04");
		Assert.True(Shown("LoseScreen"));
		Assert.False(Shown("TimeUpScreen"));

		Game.Load(3);
		Game.Get<Timer>("Timer").minutes = 2;
		Game.Do("wait 0.02");
		PauseScript.isPaused = true;
		Game.Do("wait 0.04");
		Assert.True(Shown("TimeUpScreen"));

		PlayerData.SetLevel(8);
		Game.Load(4);
		Park();
		Game.Do("wait 0.02");
		Assert.True(Shown("WinScreen"));
		Assert.Equal(8, PlayerData.getLevel());
	}

	[Fact]
	public void LevelSelection_NextBelowScene3LoadsScene3()
	{
		// A queued level below 3 makes Next load scene 3.
		Preloader.level_int = 1;
		Game.Load(2);
		Game.Do("tap Next", "wait 1");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void Preloader_LoadsOnlyAtTheThirdLoop()
	{
		// After 0.32 s the preloader has counted two loops and scene 23 is still loaded. Scene 2
		// comes in on the third loop, 0.02 s later.
		Preloader.level_int = 2;
		Game.Load(23);
		Game.Do("wait 0.32");
		Assert.Equal(2, Game.Get<Preloader>("Preloader").process_count);
		Assert.Equal(23, Application.loadedLevel);
		Game.Do("wait 0.02");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void TouchControl_JoystickAreaBySize()
	{
		// At 480 by 320 the joystick area sits at (0.15, 0.11) and is 180 pixels square. At 1280
		// by 800 it sits at (0.06, 0.065) and is 310 pixels square.
		foreach (var (width, height, x, y, size) in new[] { (480, 320, 0.15f, 0.11f, 180), (1280, 800, 0.06f, 0.065f, 310) })
		{
			Game.Load(3, width, height);
			var area = Game.Get<GUITexture>("Joystick_area");
			Assert.Equal(x, area.transform.position.x);
			Assert.Equal(y, area.transform.position.y);
			Assert.Equal(size, area.pixelInset.width);
			Assert.Equal(size, area.pixelInset.height);
		}
	}
}
