/*
 * Flies the player's aircraft, mostly in mission3, through Play.Run commands that set fields,
 * press methods, move the device and wait frames, then reads component state back. The tests cover
 * throttle and HUD, thrust loss at altitude, tilt, axis and touch steering, the chase camera, the
 * sound and restart buttons, and engine failure. Before each scene loads, Play.Scene clears saved
 * prefs, seeds the random generator with 1, empties touches and axes and sets the device
 * acceleration to 0,-1,0.
 */
using UnityEngine;
using Xunit;

public class FlightTests
{
    /// <summary>
    /// Looked up again on each use, so it always reads the Controller of the scene loaded at that
    /// moment.
    /// </summary>
    static Controller Controls => Play.Get<Controller>("AirCraft");

    [Fact]
    public void ThrottlePushesTheAircraftAndTheHudShowsItsSpeed()
    {
        Play.Scene("mission3");
        Play.Run("set Throttle UISlider.value 1");
        Play.Run("wait 2");
        var flight = Play.Get<FlightPhys>("AirCraft");
        Assert.True(flight.ZSpeed > 105);
        var label = Play.Get<UILabel>("Speed");
        // The speed label is expected to show twice ZSpeed, rounded to a whole number, and to stay
        // white while thrust is on.
        Assert.Equal("" + Mathf.RoundToInt(flight.ZSpeed * 2), label.text);
        Assert.Equal(Color.white, label.color);
        Assert.True(Host.Find("AirCraft/Flame1").activeSelf);
    }

    [Fact]
    public void LowThrottleCutsThrustBrakesAndGoesRed()
    {
        Play.Scene("mission3");
        // At 0.08, EngControl must already be 0 and the label red, but Brake must still be off. At
        // 0.05 Brake must be on, so the brake point lies between these two values.
        Play.Run("set Throttle UISlider.value 0.08");
        Play.Run("wait 0.3");
        Assert.Equal(0, Controls.EngControl);
        Assert.False(Controls.Brake);
        Assert.False(Host.Find("AirCraft/Flame1").activeSelf);
        Assert.Equal(Color.red, Play.Get<UILabel>("Speed").color);
        Play.Run("set Throttle UISlider.value 0.05");
        Play.Run("wait 0.1");
        Assert.True(Controls.Brake);
    }

    [Fact]
    public void ThrustFadesAboveMaxAltitude()
    {
        Play.Scene("mission3");
        Play.Run("set AirCraft Transform.position 0,10500,0");
        Play.Run("wait 0.02");
        // Within one or two physics steps at a height of 10500, AltEffect is expected to be one
        // half.
        Assert.Equal(0.5f, Play.Get<Engine>("AirCraft").AltEffect, 2);
    }

    [Fact]
    public void TiltSteersThroughCalibrationSurfacesAndThrustVectoring()
    {
        Play.Scene("mission3");
        Play.Run("set AirCraft Controller.Tilt true");
        Play.Run("wait 0.1");
        Play.Run("tilt 0.2 -0.8 0.5");
        // Calibration is pressed while the device reads 0.2, -0.8, 0.5, and then only the third
        // value changes to 0.2. The angles are then expected near 18 and -17.97, the Rsur surface
        // turned and the body spinning faster than 0.1.
        Play.Run("press AirCraft Calibration");
        Play.Run("tilt 0.2 -0.8 0.2");
        Play.Run("wait 0.5");
        Assert.False(Host.Find("Sensor").activeSelf);
        Assert.Equal(18, Controls.xangle, 1);
        Assert.Equal(-17.97f, Controls.zangle, 1);
        Assert.NotEqual(0, Host.Find("AirCraft/Rsur").transform.localEulerAngles.x);
        Assert.True(Play.Get<Rigidbody>("AirCraft").angularVelocity.magnitude > 0.1f);
        // A first value of 1 must give exactly 40, the same value that a full axis and a far touch
        // give in the tests below.
        Play.Run("tilt 1 -0.8 0.2");
        Play.Run("wait 0.02");
        Assert.Equal(40, Controls.xangle);
    }

    [Fact]
    public void MobileAxesDriveTiltModeAndSliderModeShowsTheJoystick()
    {
        Play.Scene("mission3");
        Play.Run("set AirCraft Controller.Tilt true");
        Play.Run("set AirCraft Controller.ismobile true");
        Play.Run("axis Horizontal 1");
        // Vertical at -0.25 is expected to give zangle 20, half of the 40 that a full Horizontal
        // axis gives on xangle.
        Play.Run("axis Vertical -0.25");
        Play.Run("wait 0.02");
        Assert.Equal(40, Controls.xangle);
        Assert.Equal(20, Controls.zangle);
        Play.Run("set AirCraft Controller.Tilt false");
        Play.Run("wait 0.02");
        Assert.True(Host.Find("Sensor").activeSelf);
    }

    [Fact]
    public void TouchJoystickTurnsTheFingersOffsetIntoAnglesUntilRelease()
    {
        Play.Scene("mission3");
        Play.Run("wait 0.02");
        Play.Run("touch 640 360");
        Play.Run("press Sensor DragTrue");
        // The finger moves -40 in x and -50 in y from where the drag began. From that offset,
        // zangle is expected to be 15.625 and xangle -12.5.
        Play.Run("touch 600 310");
        Play.Run("wait 0.02");
        Assert.Equal(15.625f, Controls.zangle, 3);
        Assert.Equal(-12.5f, Controls.xangle, 3);
        Play.Run("touch 0 0");
        Play.Run("wait 0.02");
        Assert.Equal(40, Controls.zangle);
        // Dragfalse must reset the angle at once, with no frame in between.
        Play.Run("press Sensor Dragfalse");
        Assert.Equal(0, Controls.zangle);
    }

    [Fact]
    public void ChaseCameraFollowsAndSwitchesOffWithoutTarget()
    {
        Play.Scene("mission3");
        Play.Run("wait 1");
        Transform cam = Host.Find("MainCamera").transform, ac = Host.Find("AirCraft").transform;
        // After one second, the camera must be within 30 units and aimed, to within one degree, at
        // the point the aircraft will reach in one second at its current velocity.
        Assert.True((cam.position - ac.position).magnitude < 30);
        Assert.True(Vector3.Angle(cam.forward, ac.position + Play.Get<Rigidbody>("AirCraft").velocity - cam.position) < 1);
        Play.Run("set MainCamera Camera2.DisableAfterNoTar true");
        Play.Run("set MainCamera Camera2.target null");
        Play.Run("wait 0.02");
        Assert.False(Play.Get<Camera>("MainCamera").enabled);
    }

    [Fact]
    public void SoundSwitchesAndRestartReloadsTheScene()
    {
        Play.Scene("mission3");
        Play.Run("press AirCraft SoundOff");
        Assert.False(Play.Get<AudioListener>("AirCraft").enabled);
        Play.Run("press AirCraft SoundOn");
        Assert.True(Play.Get<AudioListener>("AirCraft").enabled);
        // Each one-second wait lets the aircraft move off 0,1000,0, so the position checks that
        // follow show that the scene really reloaded.
        Play.Run("wait 1");
        Play.Run("press AirCraft Restart");
        Assert.Equal(new Vector3(0, 1000, 0), Host.Find("AirCraft").transform.position);
        Play.Run("wait 1");
        // RestartCurent, called directly on a newly added inputRestart, must reload the scene just
        // as the Restart button does.
        Host.Find("AirCraft").AddComponent<inputRestart>().RestartCurent();
        Assert.Equal(new Vector3(0, 1000, 0), Host.Find("AirCraft").transform.position);
    }

    [Fact]
    public void EngineFailureRunsThrustDownThenShutsTheEngine()
    {
        Play.Scene("mission3");
        Play.Run("wait 0.1");
        Play.Run("set AirCraft Engine.enginefall true");
        Play.Run("wait 0.2");
        var engine = Play.Get<Engine>("AirCraft");
        Assert.True(engine.enabled);
        // 0.2 s after enginefall, the engine is still on with controlis at 5. By 0.6 s it must be
        // off, with the flame hidden, volume at 0 and Sound2 disabled.
        Assert.Equal(5, engine.controlis);
        Play.Run("wait 0.4");
        Assert.False(engine.enabled);
        Assert.False(Host.Find("AirCraft/Flame1").activeSelf);
        Assert.Equal(0, Play.Get<AudioSource>("AirCraft").volume);
        Assert.False(Play.Get<AudioSource>("Sound2").enabled);
    }
}
