using System;
using UnityEngine;
using Xunit;

public class DrivingTests : GameTest
{
	[Fact]
	public void ButtonsPutGasSteerAndBrakeOnTheTruckEachFrame()
	{
		Host.Run("drivingmode=1", "frames:1", "accelerate.OnPress:true", "left.OnPress:true", "frames:1");
		// The gas builds up over frames instead of jumping to 1; 0.024 is its value after the
		// first frame.
		Assert.Equal(0.024f, Truck.motorInput, 4);
		Assert.True(Truck.steerInput < 0);
		Assert.Equal(1, Truck.gearInput);
		Host.Run("frames:20");
		Assert.True(Truck.motorInput > 0.35f && Truck.steerInput < -0.1f);
		Host.Run("left.OnPress:false", "accelerate.OnPress:false", "brake.OnPress:true", "frames:1");
		// Releasing the buttons drops steering and gas to 0 at once, not gradually.
		Assert.Equal(new[] { 0f, 0, 1 }, new[] { Truck.steerInput, Truck.motorInput, Truck.brakeInput });
		Assert.True(InputController.brakePressed);
	}

	[Fact]
	public void TiltSteersLessAtSpeed()
	{
		// Tilt of 0.5 steers 0.5 at rest, 0.3 at 10 m/s and 0.15 at 20 m/s.
		Host.Run("frames:1", "tilt:0.5", "frames:2");
		Assert.Equal(0.5f, Truck.steerInput, 4);
		Host.Run("velocity:10,0,0", "frames:2");
		Assert.Equal(0.3f, Truck.steerInput, 4);
		Host.Run("velocity:20,0,0", "frames:2");
		Assert.Equal(0.15f, Truck.steerInput, 4);
	}

	[Fact]
	public void AnEmptyTankHoldsTheLastMotorInput()
	{
		Host.Run("frames:1", "accelerate.OnPress:true", "frames:3");
		float held = Truck.motorInput;
		// With an empty tank the motor input stays frozen at its last value instead of falling to
		// 0.
		Truck.restFuel = 0;
		Host.Run("frames:3", "accelerate.OnPress:false", "frames:1");
		Assert.Equal(held, Truck.motorInput);
	}

	[Fact]
	public void WheelPressAndDragSteerWithTheirFactorsAndTheWheelSpringsBack()
	{
		// Pressing at x 300 gives 0.2 and dragging gives 0.3. Dragging to x 100 turns it to -0.3.
		Host.Run("drivingmode=2", "frames:1", "touch:300", "steering.OnPress:true");
		Assert.Equal(0.2f, CarMain.steerValue, 4);
		Host.Run("steering.OnDrag");
		Assert.Equal(0.3f, CarMain.steerValue, 4);
		Host.Run("touch:100", "steering.OnDrag", "frames:1");
		Assert.Equal(-0.3f, Truck.steerInput, 4);
		// After release the wheel returns within 60 frames to between -0.06 and 0.
		Host.Run("steering.OnPress:false", "frames:60");
		Assert.InRange(Truck.steerInput, -0.06f, 0);
	}

	[Fact]
	public void CruiseHoldsTheGasAndCapsTheSpeedUntilGasOrBrake()
	{
		// The velocity set after cruise is engaged is cut back to the 10 m/s the truck had when it
		// was engaged.
		Host.Run("frames:1", "velocity:10,0,0", "cc.OnPress:true", "velocity:0,0,20", "frames:1");
		Assert.True(Main.cruise);
		Assert.Equal(10, Truck.rigidbody.velocity.magnitude, 3);
		Assert.Equal(1, CarMain.forwardValue);
		Host.Run("brake.OnPress:true");
		Assert.False(Main.cruise);
		Host.Run("brake.OnPress:false", "key:C");
		Assert.True(Main.cruise);
		Host.Run("accelerate.OnPress:true");
		Assert.False(Main.cruise);
	}

	[Fact]
	public void TurnSignalsFollowTheFourWayRules()
	{
		Host.Run("frames:1", "signalLeft.OnPress:true");
		Assert.True(Truck.leftBlinkers && Main.blinker_sound.isPlaying);
		// The right signal cancels the left and key A does the reverse. Pressing the lit side
		// again turns both off and stops the sound.
		Host.Run("signalRight.OnPress:true");
		Assert.True(Truck.rightBlinkers && !Truck.leftBlinkers);
		Host.Run("key:A");
		Assert.True(Truck.leftBlinkers && !Truck.rightBlinkers);
		Host.Run("signalLeft.OnPress:true");
		Assert.False(Truck.leftBlinkers || Truck.rightBlinkers || Main.blinker_sound.isPlaying);
		Host.Run("key:S", "key:S");
		Assert.False(Truck.rightBlinkers);
	}

	[Fact]
	public void HeadlightSwitchCyclesThreePhasesAndTurnsTheSwitcher()
	{
		Host.Run("frames:1");
		Transform switcher = Host.Find("switcher").transform;
		// The phases cycle 1, 2, 0 with the switcher at 0, 325 and 35 degrees. Key L from phase 0
		// gives 1 again.
		int[] phases = { 1, 2, 0 };
		float[] angles = { 0, 325, 35 };
		for (int i = 0; i < 3; i++)
		{
			Host.Run("lights_switch.OnPress:true");
			Assert.Equal(phases[i], Truck.headlight_phase);
			Assert.Equal(angles[i], switcher.localEulerAngles.z, 2);
		}
		Host.Run("key:L");
		Assert.Equal(1, Truck.headlight_phase);
	}

	[Fact]
	public void HornPlaysEachTrucksClipWhileHeld()
	{
		// Truck index to horn clip. The pattern 0, 1, 2, 1 repeats, except truck 12, which uses
		// clip 1.
		int[] clips = { 0, 1, 2, 1, 0, 1, 2, 1, 0, 1, 2, 1, 1 };
		Host.Run("frames:1");
		for (int t = 0; t < clips.Length; t++)
		{
			Level.SetTruck(t);
			Host.Run("horn.OnPress:true");
			Assert.Same(Main.horns[clips[t]], Main.hornSound.clip);
			Assert.True(Main.hornSound.isPlaying && InputController.hornPressed);
			Host.Run("horn.OnPress:false");
			Assert.False(Main.hornSound.isPlaying);
		}
	}

	[Fact]
	public void ReverseGearSwitchesLightsSoundAndKnob()
	{
		Host.Run("frames:1", "gear.OnPress:true", "frames:1");
		Assert.Equal(-1, Truck.gearInput);
		Assert.True(Truck.reverseLights.activeSelf && Main.reverse_sound.isPlaying);
		// The knob needs about 150 frames to settle: 0.12 in reverse, 0.37 forward.
		Host.Run("gear.OnPress:false", "frames:150");
		Assert.Equal(0.12f, Host.Find("gearKnob").transform.position.y, 2);
		Host.Run("gear.OnPress:true", "frames:150");
		Assert.Equal(1, Truck.gearInput);
		Assert.False(Truck.reverseLights.activeSelf || Main.reverse_sound.isPlaying);
		Assert.Equal(0.37f, Host.Find("gearKnob").transform.position.y, 2);
	}

	[Fact]
	public void CameraButtonStepsTheViewAndGpsButtonTheZoom()
	{
		Host.Run("frames:1", "cam.OnPress:true", "gps_zoom.OnPress:true", "gps_zoom.OnPress:false", "frames:1");
		Assert.Equal(1, Main.MainCamera.view);
		Assert.Equal(Main.MainCamera.views[1].magnitude, Vector3.Distance(Main.MainCamera.transform.position, Truck.transform.position), 3);
		Assert.Equal(Truck.transform.position.y + 300, Main.gpsCamera.transform.position.y);
	}
}
