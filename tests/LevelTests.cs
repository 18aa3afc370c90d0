/*
 * xUnit tests that feed a Level the same text commands Main reads, then check PlayerCar_Script's
 * statics, the engine components and the lines written to standard output. xUnit builds a new
 * LevelTests for each test, and its constructor sends Console to a fresh StringWriter and resets
 * the pause, crash, gear, throttle, brake and button statics. Play makes an 800 by 480 level and
 * runs its commands in order, and Count tallies matching output lines. Expected numbers follow
 * from the HUD layout at that size and from the 0.1 s frame.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Statics of PlayerCar_Script live on between levels, as in the engine, so the tests run one at a
// time and each starts from the same play state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
    StringWriter output = new StringWriter();

    public LevelTests()
    {
        Console.SetOut(output);
        PlayerCar_Script.isPaused = false;
        PlayerCar_Script.isCrashed = false;
        PlayerCar_Script.cemracollision = false;
        PlayerCar_Script.isParkingGear = true;
        PlayerCar_Script.throttleValue = 0;
        PlayerCar_Script.brakeValue = 0;
        PlayerCar_Script.ForwardButtonPressed = false;
        PlayerCar_Script.BrakeButtonPressed = false;
    }

    Level Play(params string[] commands)
    {
        Level level = new Level(800, 480);
        foreach (string command in commands)
            level.Run(command);
        return level;
    }

    /// <summary>
    /// Counts lines equal to the given one after TrimEnd, so a trailing \r still matches; it covers
    /// everything written since the constructor or the last Clear.
    /// </summary>
    int Count(string line)
    {
        return output.ToString().Split('\n').Count(each => each.TrimEnd() == line);
    }

    [Fact]
    public void LoadsTheLevelScaledWithEveryResource()
    {
        // Twice the default screen: the accelerator rect 1470 670 100 278 is double the 735 335 50
        // 139 drawn at 800 by 480.
        Level level = new Level(1600, 960);
        PlayerCar_Script car = level.car;
        Rect accelerator = PlayerCar_Script.btnForwardRect;
        Assert.Equal(new Rect(1470, 670, 100, 278), accelerator);
        object[] loaded = { car.ForwardButtonNormalText, car.ForwardButtonActiveText, car.ParkingToggleBtn, car.ReverseToggleBtn,
            car.BrakeButtonNormalText, car.BrakeButtonActiveText, car.TitleTexture, car.warningtexture, car.levelfailedtxture,
            car.buttontexture, car.LevelPausedTexture, car.diconnectbodysounds, car.enginstartsound, car.Idlesound,
            car.labels.font, level.drum.drumsound };
        Assert.All(loaded, Assert.NotNull);
        foreach (GUIStyle style in new[] { car.CameraButtonStyle, car.RestartButtonStyle, car.LevelsButtonStyle, car.NextButtonStyle, car.PausedButtonStyle, car.ResumeButtonStyle })
            Assert.All(new[] { style.normal, style.hover, style.active }, state => Assert.NotNull(state.background));
        Assert.Equal(Color.yellow, car.labels.normal.textColor);
        Assert.Equal(72, car.labels.fontSize);
        Assert.Equal(1, Count("sound startsound"));
        Assert.Equal("EngineIdle", car.audio.clip.name);
        Assert.True(car.audio.isPlaying);
    }

    [Theory]
    [InlineData(true, 0.9f)]
    [InlineData(false, -0.9f)]
    public void AcceleratorDrivesTheFrontWheelsInTheGearsDirection(bool parkingGear, float throttle)
    {
        PlayerCar_Script.isParkingGear = parkingGear;
        // Finger 0 at (760, 80) lies over the accelerator drawn at 735 335 50 139 once its y is
        // counted from the bottom of the 480-pixel screen: 480 − 80 = 400.
        Level level = Play("touch 0 760 80", "frame 2");
        Assert.Equal(throttle, PlayerCar_Script.throttleValue);
        // 40 / 4 × 0.9 = 9 forward, or −9 in reverse, on both front wheels.
        Assert.Equal(40 / 4f * throttle, level.car.FrontLeftWheel.motorTorque, 4);
        Assert.Equal(40 / 4f * throttle, level.car.FrontRightWheel.motorTorque, 4);
        level.Run("lift 0");
        level.Run("frame 2");
        Assert.Equal(0, PlayerCar_Script.throttleValue);
        Assert.Equal(0, level.car.FrontLeftWheel.motorTorque);
    }

    [Fact]
    public void GearTapFlipsOnceAndTheHeldAcceleratorFollows()
    {
        // Finger 1 held on the gear toggle for three frames flips the gear only once; a lift and a
        // new touch flip it back, and the held throttle changes sign with it.
        Level level = Play("touch 0 760 80", "frame", "touch 1 750 235", "frame 3");
        Assert.False(PlayerCar_Script.isParkingGear);
        Assert.Equal(-0.9f, PlayerCar_Script.throttleValue);
        level.Run("lift 1");
        level.Run("frame");
        level.Run("touch 1 750 235");
        level.Run("frame 3");
        Assert.True(PlayerCar_Script.isParkingGear);
        Assert.Equal(0.9f, PlayerCar_Script.throttleValue);
    }

    [Fact]
    public void LiftingOneFingerLeavesAnotherFingersBrake()
    {
        // Finger 1 at (690, 40) is on the brake; Lift removes only finger 0, so the brake torque
        // stays 10.
        Level level = Play("touch 0 760 80", "touch 1 690 40", "frame 2");
        Assert.Equal(10, level.car.FrontLeftWheel.brakeTorque);
        Assert.Equal(10, level.car.FrontRightWheel.brakeTorque);
        level.Run("lift 0");
        level.Run("frame 2");
        Assert.Equal(0, PlayerCar_Script.throttleValue);
        Assert.Equal(10, PlayerCar_Script.brakeValue);
        Assert.Equal(10, level.car.FrontLeftWheel.brakeTorque);
    }

    [Fact]
    public void FingerOnTheLeftHalfSteers()
    {
        Level level = Play("touch 3 100 200", "frame 2");
        // tuchsteering gives 100 × 4 / 800 − 1 = −0.5, and the test expects a steer angle of −5 on
        // both front wheels.
        Assert.Equal(-0.5f, PlayerCar_Script.xAxis);
        Assert.Equal(-5, level.car.FrontLeftWheel.steerAngle);
        Assert.Equal(-5, level.car.FrontRightWheel.steerAngle);
        level.Run("lift 3");
        level.Run("frame 2");
        Assert.Equal(0, PlayerCar_Script.xAxis);
        Assert.Equal(0, level.car.FrontLeftWheel.steerAngle);
    }

    [Fact]
    public void EngineRpmSetsGearPitchDragAndSpeed()
    {
        Level level = Play("rpm 100 120", "speed 50", "frame");
        Assert.Equal(1, level.car.CurrentGear);
        Assert.Equal(2, level.car.audio.pitch);
        level.Run("frame");
        // On the second frame the expected pitch is 110 × 2 / 300 + 1 ≈ 1.733, with 110 midway
        // between the wheels' 100 and 120.
        Assert.Equal(110 * 2 / 300f + 1, level.car.audio.pitch, 4);
        Assert.Equal(0.2f, level.car.rigidbody.drag, 4);
        Assert.Equal(50, GameConstants.PlayerCarSpeed, 4);
    }

    [Theory]
    [InlineData(0, 100, 1)]
    [InlineData(2, 60, 1)]
    [InlineData(1, 400, 1)]
    [InlineData(1, 20, 1)]
    public void ShiftGearsPicksTheGearThatFitsOrKeepsIt(int gear, int rpm, int shifted)
    {
        Level level = new Level(800, 480);
        level.car.CurrentGear = gear;
        level.Run($"rpm {rpm} {rpm}");
        level.Run("frame");
        Assert.Equal(shifted, level.car.CurrentGear);
    }

    [Fact]
    public void HudDrawsEachControlInItsState()
    {
        Level level = Play("frame");
        Assert.Equal(1, Count("draw accelerator 735 335 50 139"));
        Assert.Equal(1, Count("draw parking 690 180 130 130"));
        Assert.Equal(1, Count("draw brake 655 405 70 69"));
        Assert.Equal(1, Count("button pause 730 9 60 59"));
        level.Run("touch 0 760 80");
        level.Run("touch 1 690 40");
        level.Run("touch 2 750 235");
        level.Run("frame");
        // With all three held, the pressed accelerator is drawn 15 lower and 14 shorter, the gear
        // shows reverse, and the brake is 10 lower and 10 shorter.
        Assert.Equal(1, Count("draw accelerator 735 350 50 125"));
        Assert.Equal(1, Count("draw reverse 690 180 130 130"));
        Assert.Equal(1, Count("draw brake 655 415 70 59"));
    }

    [Fact]
    public void PauseHoldsUntilResumeIsClicked()
    {
        // (760, 40) is a GUI point inside the pause button 730 9 60 59, which the second frame's
        // OnGUI checks.
        Level level = Play("frame", "click 760 40", "frame");
        output.GetStringBuilder().Clear();
        level.Run("frame 3");
        Assert.True(PlayerCar_Script.isPaused);
        // Each of the three paused frames draws the resume button and no accelerator; torque is 0,
        // the engine sound is paused and steering is off.
        Assert.Equal(3, Count("button resume-btn-off 220 200 100 54"));
        Assert.Equal(0, Count("draw accelerator 735 335 50 139"));
        Assert.Equal(0, level.car.FrontLeftWheel.motorTorque);
        Assert.False(level.car.audio.isPlaying);
        Assert.False(level.steering.enabled);
        // (270, 227) falls inside the resume button 220 200 100 54.
        level.Run("click 270 227");
        level.Run("frame 2");
        Assert.False(PlayerCar_Script.isPaused);
        Assert.True(level.steering.enabled);
        Assert.True(level.car.audio.isPlaying);
        Assert.Equal(1, Count("draw accelerator 735 335 50 139"));
    }

    [Fact]
    public void CrashIntoAnAiCarShowsTheFailedDialogAfterTheWholeSecond()
    {
        // Five frames bring Time.time to about 0.5 s, and each of the two contacts plays the glass
        // sound.
        Level level = Play("frame 5", "hit Aicar 2");
        Assert.Equal(2, Count("sound Glass_Break-sound-958181291"));
        // By about 1.8 s the truck has crashed with its camera at (0, 15, -30), but no dialog is
        // drawn yet and time still runs.
        level.Run("frame 13");
        Assert.True(PlayerCar_Script.isCrashed);
        Assert.Equal(new Vector3(0, 15, -30), level.car.transform.FindChild("Camera").position);
        Assert.DoesNotContain("draw failed-frame", output.ToString());
        Assert.Equal(1, Time.timeScale);
        // Two more frames, to about 2.0 s, draw the dialog and stop time.
        level.Run("frame 2");
        Assert.Contains("draw failed-frame", output.ToString());
        Assert.Equal(0, Time.timeScale);
        output.GetStringBuilder().Clear();
        level.Run("frame");
        Assert.Equal(0, Count("button pause 730 9 60 59"));
        // (300, 227) is inside the restart button 250 200 100 54; frames still run while time is
        // frozen.
        level.Run("click 300 227");
        level.Run("frame");
        Assert.False(PlayerCar_Script.isCrashed);
        level.Run("frame 30");
        output.GetStringBuilder().Clear();
        // After the restart, a second single-contact hit crashes the truck again and brings the
        // dialog back within 20 frames.
        level.Run("hit Aicar");
        level.Run("frame 20");
        Assert.Contains("draw failed-frame", output.ToString());
    }

    [Fact]
    public void OtherTagsDoNotCrash()
    {
        Play("hit wall", "drum Aicar", "frame");
        Assert.False(PlayerCar_Script.isCrashed);
        Assert.DoesNotContain("sound Glass", output.ToString());
    }

    [Fact]
    public void BarrelHitByTrafficCrashesTheTruck()
    {
        Play("drum trafic", "frame 20");
        Assert.True(PlayerCar_Script.isCrashed);
        Assert.Contains("draw failed-frame", output.ToString());
    }

    [Fact]
    public void TriggerSoundsTheHorn()
    {
        Play("trigger");
        Assert.Equal(1, Count("sound horn"));
    }

    [Fact]
    public void LevelCompleteSavesTheScoreOfThisRun()
    {
        // The run completes after five frames with a score of 159, which is saved under Level1
        // beside LockedLevel1 = 1.
        Level level = Play("frame 5", "complete", "frame");
        string saved = output.ToString().Split('\n').First(each => each.StartsWith("saved"));
        Assert.Equal(159, level.car.score);
        Assert.Equal("saved Level1=159 LockedLevel1=1", saved.TrimEnd());
        Assert.Equal(159, PlayerPrefs.GetInt("Level1"));
        Assert.Contains("draw level-cmplted-frame ", output.ToString());
        Assert.False(level.car.audio.isPlaying);
        output.GetStringBuilder().Clear();
        level.Run("frame");
        Assert.Equal(0, Count("button pause 730 9 60 59"));
    }

    [Fact]
    public void TimeOverShowsTheFailedDialog()
    {
        Level level = Play("timeover", "frame");
        Assert.Equal(1, Count("button restart-btn-off 250 200 100 54"));
        Assert.Contains("draw failed-frame", output.ToString());
        Assert.False(level.car.audio.isPlaying);
    }

    [Fact]
    public void GameDataIsOneInstanceWithItsRanksAndFontSize()
    {
        Assert.Same(AppLevelData.GetInstance(), AppLevelData.GetInstance());
        Assert.Equal(1, AppLevelData.HelicoptersRank["Gunship"]);
        Assert.Equal(2, AppLevelData.HelicoptersRank["Mi24"]);
        Screen.width = 1080;
        Screen.height = 1920;
        // Screen is set directly, with no Level; 20 gives 54 at 1080 by 1920, and 0 throws
        // DivideByZeroException, so the argument reaches an integer division.
        Assert.Equal(54, AppLevelData.GetFontSize(20));
        Assert.Throws<DivideByZeroException>(() => AppLevelData.GetFontSize(0));
    }
}
