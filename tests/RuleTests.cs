/*
 * Pins the rules the job tests rest on, one class each for input, menu and level. Each test starts
 * from Fresh and uses the same Play commands, where a count is frames with keys held.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The rules the jobs rest on, where a fault would show, grouped by part.</summary>
public class InputRules
{
    [Fact]
    public void StickDeadZoneAndClamp()
    {
        Fresh();
        Level();
        // A stick value of 0.25 is inside the dead zone, so the player stays at -1.5.
        Run("axis LSTICK_X 0.25", "10");
        Assert.Equal(-1.5f, Pos("Player").x);
        // Stick 0.5 plus right is clamped to one full step (-1.5 + 1.4 = -0.1), and left against
        // the held stick nets half speed, 0.07 a frame, down to -0.8.
        Run("axis LSTICK_X 0.5", "10 right");
        Assert.Equal(-0.1f, Pos("Player").x, 2);
        Run("10 left");
        Assert.Equal(-0.8f, Pos("Player").x, 2);
    }
}

public class MenuRules
{
    [Fact]
    public void CarouselSnapsAndClamps()
    {
        Fresh();
        // Left cannot move the carousel past its start at -90; a mouse drag leaves it between
        // steps, and one key press snaps it back.
        Run("click Topmenu_Play", "100", "1 left");
        Assert.Equal(-90, Master.currentMenuRot);
        Run("mouse 700 300", "2", "mouse 400 300");
        Assert.NotEqual(0, Master.currentMenuRot % 3.6f, 2);
        Run("1 right");
        Assert.Equal(0, Master.currentMenuRot % 3.6f, 3);
        // Right stops at -129.5, within the last step (-90 - 11 × 3.6 = -129.6), and that position
        // still selects level 12.
        Run("200 right");
        Assert.Equal(-129.5f, Master.currentMenuRot);
        Run("100", "2 return");
        Assert.Equal(12, Master.currentLevelInt);
    }

    [Fact]
    public void HighestQualityWinsAndIsReadBack()
    {
        Fresh();
        Run("1");
        Assert.Equal(QualityLevel.Simple, QualitySettings.currentLevel);
        // The highest index switched on wins, so Q3 gives Good even with Q1 on and Q2 off.
        Run("click Topmenu_Options", "toggle toggleQ1 on", "toggle toggleQ3 on", "toggle toggleQ2 off");
        Assert.Equal(QualityLevel.Good, QualitySettings.currentLevel);
        QualitySettings.currentLevel = QualityLevel.Fastest;
        Scene.Build();
        Run("1");
        Assert.Equal(QualityLevel.Good, QualitySettings.currentLevel);
    }

    [Fact]
    public void HelpHintsByLevelAndFace()
    {
        Fresh();
        Level();
        Run("190 right", "1");
        Assert.Equal(Polyglot.GetTerm("HELP_4"), Master.helpText.text);
        Run("2 escape", "100", "1 right", "10", "2 return", "100", "2 return", "1");
        Assert.Equal(2, Master.currentLevelInt);
        Assert.Equal(Polyglot.GetTerm("HELP_5"), Master.helpText.text);
        Run("60 right");
        Assert.Equal("", Master.helpText.text);
    }
}

public class LevelRules
{
    [Fact]
    public void EdgeCrossedEachWayAndNudgedAtItsEnd()
    {
        Fresh();
        Level();
        Run("55 right", "3 left");
        Assert.True(Player.fixedAxis == new Vector3(0, 0, -1) && Pos("Player").z == -6);
        // Turning back after crossing at z -5.8 lands on the -z face at x = 6 - (0.42 - 0.2) =
        // 5.78.
        Assert.Equal(6 - (3 * 0.14f - (-1.5f + 55 * 0.14f - 6)), Pos("Player").x, 2);
        Run("19 right", "18 up");
        Assert.True(Player.fixedAxis == new Vector3(0, 1, 0) && Player.localRot == 90);
        Assert.Equal(-2.9f, Pos("Player").z, 3);
        Run("20");
        Assert.True(Player.fixedAxis == new Vector3(1, 0, 0) && Player.localRot == 0);
    }

    [Fact]
    public void DoorStaysShutWithoutKeyAndSpendsItOnce()
    {
        Fresh();
        Level();
        Run("20 right,up", "170 right");
        Assert.False(Player.hasKey || Exit.open);
        Run("2 r", "60", "175 right", "30");
        Assert.True(Exit.open && !Player.hasKey);
        // The unlock sound plays exactly once across two tries, because the first try jumps over
        // the key and leaves the door shut.
        Assert.Single(Log, l => l.StartsWith("sound: land volume 1.00 pitch 2.00"));
    }

    [Fact]
    public void FryerAndForcefieldByCharge()
    {
        Fresh();
        Level();
        Run("30 left,up", "40 left");
        Assert.True(Player.fixedAxis == new Vector3(-1, 0, 0) && Player.dying);
        Run("60");
        Player.charge = "GREEN";
        Run("30 left,up", "50 left");
        Assert.True(!Player.dying && Pos("Player").z > 0.5f);
        Run("2 r", "60", "85 right");
        Player.charge = "RED";
        // A RED charge lets the player into the forcefield but stops them between z 0.5 and 0.85.
        Run("40 right");
        Assert.InRange(Pos("Player").z, 0.5f, 0.85f);
    }

    [Fact]
    public void FadeEndsADeath()
    {
        Fresh();
        Level();
        // A death outlasts 45 frames and ends within 10 more.
        Run("2 r", "45");
        Assert.True(Player.dying);
        Run("10");
        Assert.False(Player.dying);
    }

    [Fact]
    public void FinishedAgainWithoutTeddyKeepsCountsAndSavedTeddy()
    {
        Fresh();
        Level();
        Finish();
        Run("100", "2 return", "170 right", "5 down");
        Assert.Equal((1, 1), (Master.levelsDone, Master.teddiesDone));
        Scene.Build();
        Run("1");
        Assert.Equal((1, 1), (Master.levelsDone, Master.teddiesDone));
    }
}
