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
        PlayerCar_Script.simplevaue = 0;
        PlayerCar_Script.brakevaue = 0;
    }

    Level Play(params string[] commands)
    {
        Level level = new Level(800, 480);
        foreach (string command in commands)
            level.Run(command);
        return level;
    }

    int Count(string line)
    {
        return output.ToString().Split('\n').Count(each => each.TrimEnd() == line);
    }

    // Job 1
    [Fact]
    public void LoadsTheLevelScaledWithEveryResource()
    {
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

    // Job 5
    [Fact]
    public void PauseHoldsUntilResumeIsClicked()
    {
        Level level = Play("frame", "click 760 40", "frame");
        output.GetStringBuilder().Clear();
        level.Run("frame 3");
        Assert.True(PlayerCar_Script.isPaused);
        Assert.Equal(3, Count("button resume-btn-off 220 200 100 54"));
        Assert.Equal(0, Count("draw accelerator 735 335 50 139"));
        Assert.Equal(0, level.car.FrontLeftWheel.motorTorque);
        Assert.False(level.car.audio.isPlaying);
        Assert.False(level.steering.enabled);
        level.Run("click 270 227");
        level.Run("frame 2");
        Assert.False(PlayerCar_Script.isPaused);
        Assert.True(level.steering.enabled);
        Assert.True(level.car.audio.isPlaying);
        Assert.Equal(1, Count("draw accelerator 735 335 50 139"));
    }

    // Job 9
    [Fact]
    public void LevelCompleteSavesTheScoreOfThisRun()
    {
        Level level = Play("frame 5", "complete", "frame");
        string saved = output.ToString().Split('\n').First(each => each.StartsWith("saved"));
        Assert.Equal(159, level.car.score);
        Assert.Equal("saved Level1=159 LockedLevel1=1", saved.TrimEnd());
        Assert.Equal(159, PlayerPrefs.GetInt("Level1"));
        Assert.Contains("draw level-cmplted-frame ", output.ToString());
        Assert.False(level.car.audio.isPlaying);
    }
}
