/*
 * Drives the example's scene through Host command strings, one test per player-facing job, then
 * checks the public state of the master controller, player, exit and scene objects. Each test
 * starts with Fresh, which deletes the prefs file and clears input, log and scene, so no progress
 * carries between tests; steps run in order, so each assertion depends on the frames before it. A
 * count in a command is frames with the named keys held: 30 right takes the player from -1.5 to
 * 2.7 at 0.14 a frame. Parallel runs are off because Input, PlayerPrefs, Debug.output and the
 * scene are static.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One short test for each job of JOBS.md, through the example's scene.</summary>
public class JobTests
{
    [Fact]
    public void J1_Start()
    {
        Fresh();
        // This is saved before Scene.Build so the build reads it, and a value of 2 for level 3 is
        // expected to count as one level done and one teddy found.
        PlayerPrefs.SetInt("LEVELSTATS3", 2);
        Scene.Build();
        Run("1");
        Assert.Equal(12, Master.menuPositions.Count);
        // Items sit on a circle of radius 40, with item 1 at π/50 radians, the same 3.6° step that
        // currentMenuRot moves in.
        Assert.True((Vector3)Master.menuPositions[1] == new Vector3(40 * Mathf.Cos(Mathf.PI / 50), 0, 40 * Mathf.Sin(Mathf.PI / 50)));
        Assert.Equal("1", Master.currentLevelItem.transform.Find("TextCCC").GetComponent<TextMesh>().text);
        Assert.Equal((1, 1), (Master.levelsDone, Master.teddiesDone));
        Assert.NotNull(GameObject.Find("Level1(Clone)"));
        Assert.True(Master.fadeImage.enabled);
        Run("110");
        Assert.False(Master.fadeImage.enabled);
        Assert.True(Master.topMenuObj.activeSelf);
    }

    [Fact]
    public void J2_TopMenu()
    {
        Fresh();
        Run("click Topmenu_Play");
        Assert.True(Master.levelSelectObj.activeSelf && !Master.topMenu);
        Run("click Menu_GoToTop", "click Topmenu_About");
        Assert.True(Master.aboutObj.activeSelf && !Master.topMenuObj.activeSelf);
        Run("click Menu_GoToTop", "click Topmenu_Options", "click TopMenu_ReviewControls");
        Assert.True(Master.reviewControlsObj.activeSelf && !Master.optionsObj.activeSelf);
        Run("click Topmenu_Options", "click TopMenu_ClearAllData");
        Assert.True(Master.clearDataObj.activeSelf && !Master.optionsObj.activeSelf);
        Run("click Topmenu_Options", "click Menu_GoToTop", "click Topmenu_GamepadSetup");
        // GamepadSetup is not in Application.scenes, so LoadLevel only logs an error and the top
        // menu stays open.
        Assert.Contains(Log, l => l.Contains("error: Scene 'GamepadSetup' couldn't be loaded"));
        Assert.True(Master.topMenuObj.activeSelf);
        // The Quit button is expected to make Host.Do return false, so it comes last.
        Assert.False(Host.Do("click Topmenu_Quit"));
    }

    [Fact]
    public void J3_Options()
    {
        Fresh();
        Run("click Topmenu_Options", "slider red_R 0.1", "slider green_G 0.5", "slider volumeSlider 0.3", "toggle toggleY on", "toggle toggleQ5 on", "2");
        // Channels the sliders did not move stay at 0.4, so red_R 0.1 gives (0.1, 0.4, 0.4).
        Assert.Equal(new Color(0.1f, 0.4f, 0.4f), Master.redTex.GetPixel(7, 7));
        Assert.Equal(new Color(0.4f, 0.5f, 0.4f), Master.greenImage.color);
        Assert.Same(Master.greenTex, Get<Renderer>("Cylinder").material.mainTexture);
        Assert.Same(Master.greenTex, Get<Renderer>("Forcefield").material.mainTexture);
        Assert.Equal(QualityLevel.Fantastic, QualitySettings.currentLevel);
        // Rebuilding over the same prefs file checks that every setting above is read back and not
        // just held in memory.
        Scene.Build();
        Run("1", "click Topmenu_Options");
        Assert.Equal(new Color(0.4f, 0.5f, 0.4f), Master.greenTex.GetPixel(0, 0));
        Assert.Equal(0.1f, Master.red_R.value);
        Assert.Equal(0.3f, Master.volumeSlider.value);
        Assert.True(Master.invertY && Master.toggleY.isOn && Master.toggleQ5.isOn);
    }

    [Fact]
    public void J4_ClearAllData()
    {
        Fresh();
        PlayerPrefs.SetInt("LEVELSTATS1", 1);
        Run("click Topmenu_Options", "slider red_R 0.1", "toggle toggleX on", "click ClearAllData", "1", "click Topmenu_Options");
        Assert.Equal(0, Master.levelsDone);
        Assert.Equal(0.8f, Master.red_R.value);
        Assert.False(Master.toggleX.isOn);
        // Clearing writes the default quality back, and QUAL2 is 1 because Simple is index 2 of
        // QualityLevel.
        Assert.Equal(1, PlayerPrefs.GetInt("QUAL2", 0));
        Assert.Equal(0, PlayerPrefs.GetInt("LEVELSTATS1", 0));
    }

    [Fact]
    public void J5_LevelSelectByKeys()
    {
        Fresh();
        // After 100 frames the carousel rests at -90, and one frame of right moves it one 3.6°
        // step to -93.6.
        Run("click Topmenu_Play", "100", "1 right");
        Assert.Equal(-93.6f, Master.currentMenuRot, 3);
        // The first return on a newly centred item only makes it current (level 4 shows the Level2
        // prefab), and the later return starts play.
        Run("25 right", "100", "2 return", "3");
        Assert.Equal(4, Master.currentLevelInt);
        Assert.NotNull(GameObject.Find("Level2(Clone)"));
        Assert.False(Master.playing);
        Run("2 return", "2");
        Assert.True(Master.playing);
        Assert.False(Master.currentLevelItem.GetComponent<Renderer>().enabled);
        Assert.False(Shown("PlayArrow"));
        Run("2 escape", "2");
        Assert.True(Master.currentLevelItem.GetComponent<Renderer>().enabled && Shown("PlayArrow"));
        Scene.Build();
        // This is set after the rebuild and before Play, so the level shown on entry comes from
        // currentLevelInt.
        Master.currentLevelInt = 4;
        Run("click Topmenu_Play", "2");
        Assert.NotNull(GameObject.Find("Level2(Clone)"));
        Assert.Null(GameObject.Find("Level1(Clone)"));
    }

    [Fact]
    public void J6_LevelSelectByMouse()
    {
        Fresh();
        // Pointing at x 790 of the 800-pixel screen should spin the carousel past one step.
        Run("click Topmenu_Play", "100", "mouse 790 300", "10");
        Assert.True(Master.currentMenuRot < -93);
        Run("mouse 400 250", "100", "1");
        MenuItemScript hovered = Get<MenuItemScript>("MenuItem(Clone)");
        // A first click on a hovered item only selects it; after a one-pixel move, a second click
        // starts play.
        Run("2 mouse 0", "3");
        Assert.NotEqual(1, Master.currentLevelInt);
        Assert.False(Master.playing);
        Run("mouse 401 250", "2", "2 mouse 0");
        Assert.True(Master.playing);
        Run("2 escape", "100", "mouse 400 416", "1");
        Assert.True(GameObject.Find("PlayButton").transform.localScale.x > 1.4f);
        Run("1 mouse 0");
        Assert.True(Master.playing);
    }

    [Fact]
    public void J7_Progress()
    {
        Fresh();
        Level();
        Finish();
        Run("100");
        Assert.Equal("1 levels completed\n1 teddies found", Master.progressText.text);
        Assert.Equal("boxDone", Master.currentLevelItem.GetComponent<Renderer>().material.name);
        Assert.True(Master.currentLevelItem.transform.Find("TeddyMesh").GetComponent<Renderer>().enabled);
        // Finishing the same level again must not raise either count.
        Run("2 return");
        Finish();
        Assert.Equal((1, 1), (Master.levelsDone, Master.teddiesDone));
    }

    [Fact]
    public void J8_WalkingAndJumping()
    {
        Fresh();
        Level();
        Run("30 right");
        Assert.Equal(2.7f, Pos("Player").x, 2);
        Assert.True(Heard("footstep"));
        // Left with down is expected to move 0.07 a frame, so 10 frames take x from 2.7 to 2.0.
        Run("10 left,down");
        Assert.Equal(2f, Pos("Player").x, 2);
        Run("10 up");
        Assert.True(Pos("Player").y > 4 && !Player.grounded);
        Assert.Contains("sound: teddy volume 0.20 pitch 0.50", Log);
        Run("40");
        Assert.Equal(0.475f, Pos("Player").y, 2);
        Assert.Contains("sound: footstep volume 0.40 pitch 0.35", Log);
    }

    [Fact]
    public void J9_Edges()
    {
        Fresh();
        Level();
        Run("55 right");
        // Moving 55 frames right gives -1.5 + 7.7 = 6.2, past the edge at 6, so the player turns
        // onto the +x face and the 0.2 overshoot carries on along z, from -6 to -5.8.
        Assert.True(Player.fixedAxis == new Vector3(1, 0, 0) && Player.planarPos == 6);
        Assert.Equal(-6 + (-1.5f + 55 * 0.14f - 6), Pos("Player").z, 2);
        Run("235 right");
        Assert.True(Player.fixedAxis == new Vector3(-1, 0, 0) && Pos("Player").x == -6);
    }

    [Fact]
    public void J10_DeathAndRespawn()
    {
        Fresh();
        Level();
        Run("30 right");
        Assert.True(Player.hasKey);
        Run("70 left");
        Assert.True(Player.dying);
        Assert.True(Heard("die"));
        // Sixty frames end the death: the player is back at x -1.5 without the key, and the key,
        // lock and exit are reset.
        Run("60");
        Assert.False(Player.dying || Player.hasKey);
        Assert.Equal(-1.5f, Pos("Player").x);
        Assert.True(Shown("Key") && Shown("DoorLock") && Exit.locked && !Exit.open);
        // Pressing r is expected to start a death by itself.
        Run("2 r");
        Assert.True(Player.dying);
    }

    [Fact]
    public void J11_KeyAndDoor()
    {
        Fresh();
        Level();
        float turn = GameObject.Find("Key").transform.eulerAngles.y;
        Run("17 right");
        Assert.True(Player.hasKey && !Shown("Key") && Heard("key"));
        Assert.NotEqual(turn, GameObject.Find("Key").transform.eulerAngles.y);
        Assert.True(Get<ParticleEmitter>("KeyParticles(Clone)").particleCount > 0);
        Run("160 right");
        // Reaching the door with the key opens it, spends the key, hides the lock, removes the
        // particles and plays land at pitch 2.
        Assert.True(Exit.open && !Player.hasKey && !Shown("DoorLock"));
        Assert.Contains("sound: land volume 1.00 pitch 2.00", Log);
        Assert.Null(GameObject.Find("KeyParticles(Clone)"));
    }

    [Fact]
    public void J12_Teddy()
    {
        Fresh();
        Level();
        Run("170 right");
        // After 170 frames the door is open; 20 more frames collect the teddy, and walking 8
        // frames back left hands it to the door.
        Assert.True(Exit.open && Shown("TeddyPickup"));
        Run("20 right");
        Assert.True(Heard("teddy") && Player.hasTeddy && !Shown("TeddyPickup"));
        Run("8 left");
        Assert.True(Exit.hasTeddy && !Player.hasTeddy && Shown("DoorTeddy"));
    }

    [Fact]
    public void J13_FinishLevel()
    {
        Fresh();
        Level();
        Finish();
        Assert.False(Master.playing);
        // A level finished with the teddy is saved as 2.
        Assert.Equal(2, PlayerPrefs.GetInt("LEVELSTATS1", 0));
        Assert.True(Master.levelSelectObj.activeSelf);
    }

    [Fact]
    public void J14_Charges()
    {
        Fresh();
        Level();
        // The grill shows greenTex from the start, and 80 frames right give the player the GREEN
        // charge.
        Assert.Same(Master.greenTex, Get<Renderer>("FryerGrill").material.mainTexture);
        Run("80 right");
        Assert.Equal("GREEN", Player.charge);
        Assert.True(Heard("charge"));
        Assert.Same(Master.greenTex, Get<Renderer>("Cube.001").material.mainTexture);
        Run("40 right");
        Assert.True(Pos("Player").z > 1.5f);
    }

    [Fact]
    public void J15_Camera()
    {
        Fresh();
        Run("1");
        // One menu frame should move the camera 1% along a Slerp from the origin toward (-70, 100,
        // -70).
        Assert.True(Vector3.Slerp(Vector3.zero, new Vector3(-70, 100, -70), 0.01f) == Pos("Main Camera"));
        Level();
        Run("200");
        Assert.Equal(10, (Pos("Main Camera") - Pos("Player")).magnitude, 1);
        // Emptying camTargets must neither log an error nor break the 10-unit follow.
        Get<CamScript>("Main Camera").camTargets.Clear();
        Run("20");
        Assert.DoesNotContain(Log, l => l.StartsWith("error:"));
        Assert.Equal(10, (Pos("Main Camera") - Pos("Player")).magnitude, 1);
        Run("1 tab", "150");
        Assert.True((Pos("Main Camera") - Pos("Player") - new Vector3(0, 0, -10)).magnitude < 0.01f);
        // Shift with right orbits the camera at about 10 units, and turning toggleX on sends it
        // the other way.
        Run("1 tab", "45 left shift,right");
        Assert.InRange((Pos("Main Camera") - Pos("Player")).magnitude, 9.5f, 10.5f);
        Assert.True(Pos("Main Camera").x < Pos("Player").x - 5);
        Run("click Topmenu_Options", "toggle toggleX on", "90 left shift,right");
        Assert.True(Pos("Main Camera").x > Pos("Player").x + 5);
        // Space with right is expected to pull the camera out to 35 units from (0, 0.5, 0).
        Run("200 space,right");
        Assert.Equal(35, (Pos("Main Camera") - new Vector3(0, 0.5f, 0)).magnitude, 1);
    }

    [Fact]
    public void J16_HelpAndLanguage()
    {
        Fresh();
        Level();
        Run("1");
        Assert.Equal(Polyglot.GetTerm("HELP_1"), Master.helpText.text);
        Run("2 return", "1");
        Assert.True(Master.helpControls.activeSelf);
        // Each l press switches language and the help text follows a frame later, German first,
        // then English again.
        Run("1 l", "1");
        string german = Master.helpText.text;
        Run("1 l", "1");
        Assert.StartsWith("Laufe", german);
        Assert.StartsWith("Walk", Master.helpText.text);
    }

    [Fact]
    public void J17_QuitLevel()
    {
        Fresh();
        Level();
        Run("20 right", "2 escape");
        Assert.False(Master.playing);
        Assert.True(Master.levelSelectObj.activeSelf);
        Run("100", "2 return", "1");
        Assert.True(Master.playing);
        Assert.Equal(-1.5f, Pos("Player").x, 1);
    }

    [Fact]
    public void J18_Gamepad()
    {
        Fresh();
        Level();
        // Full stick for 10 frames matches the keyboard, -1.5 + 1.4 = -0.1, and the axis is zeroed
        // afterwards so later steps stand still.
        Run("axis LSTICK_X 1", "10", "axis LSTICK_X 0");
        Assert.Equal(-0.1f, Pos("Player").x, 2);
        Run("3 joystick button 0");
        Assert.True(Pos("Player").y > 1);
        // Button 3 is expected to act as Tab (the camera check below matches J15) and button 6 to
        // open help; button 2 starts a death and button 7 leaves the level.
        Run("1 joystick button 3", "1 joystick button 6");
        Assert.True(Master.helpControls.activeSelf);
        Run("150");
        Assert.True((Pos("Main Camera") - Pos("Player") - new Vector3(0, 0, -10)).magnitude < 0.1f);
        Run("2 joystick button 2");
        Assert.True(Player.dying);
        Run("60", "2 joystick button 7");
        Assert.False(Master.playing);
    }

    [Fact]
    public void J19_Tumbler()
    {
        Fresh();
        Run("1");
        // The tumbler should turn on its own within 30 menu frames.
        Quaternion before = GameObject.Find("Tumbler").transform.rotation;
        Run("30");
        Assert.NotEqual(before, GameObject.Find("Tumbler").transform.rotation);
    }
}
