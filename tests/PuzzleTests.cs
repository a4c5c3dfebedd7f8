/*
 * Plays each puzzle through Program.Command and checks the captured output, the show line and
 * object state found by name. Every test starts from the constructor's rebuilt room. Tests run one
 * at a time because Room, Input, Camera.main, Console's writer and Program's player are all static
 * and shared. Some tests rebuild partway through and set Room.physicsSteps to 0 or 2. They then
 * check a puzzle when a frame holds no physics step or two of them.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each puzzle played with the example's commands in a fresh room of the example's own.
/// </summary>
public class PuzzleTests
{
    public PuzzleTests()
    {
        Program.Build();
        // physicsSteps is static, and some tests set it to 0 or 2, so each test resets it to 1.
        Room.physicsSteps = 1;
    }

    static string Play(params string[] commands)
    {
        // Each call gets its own writer, so the returned text holds only the lines printed by that
        // call's commands.
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        foreach (string command in commands)
        {
            Program.Command(command);
        }
        return output.ToString();
    }

    /// <summary>
    /// Returns null for an object destroyed and removed from the room, but still finds a hidden
    /// one.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name);

    [Fact]
    public void KeyDrawerSlidesOutShowingTheKeyAndTheNextPressTakesItAndCloses()
    {
        Play("go drawer", "jump", "wait 30");
        Assert.True(Find("drawer").transform.position.z >= 0.6f);
        Assert.True(Find("key").activeSelf);

        string output = Play("jump", "wait 30", "show");
        Assert.Contains("sound: TakeSound", output);
        Assert.Contains("bkey=True", output);
        // Null here means the key was destroyed, not merely hidden.
        Assert.Null(Find("key"));
        Assert.True(Find("drawer").transform.position.z <= -0.2f);
    }

    [Theory]
    [InlineData(true, "btnRed", "btnGreen", "btnBlue")]
    [InlineData(false, "btnBlue", "btnRed", "btnGreen")]
    [InlineData(true, "btnRed", "btnBlue", "btnBlue", "btnGreen", "btnBlue")]
    public void LockedDrawerOpensOnlyForRedGreenBlue(bool opens, params string[] buttons)
    {
        foreach (string button in buttons)
        {
            Play("go " + button, "jump");
        }
        // Compares to three decimal places: z -0.7 when the drawer has opened, 0 otherwise.
        Assert.Equal(opens ? -0.7f : 0f, Find("lockedDrawer").transform.position.z, 3);
        Assert.Equal(opens, Find("spoon").activeSelf);
    }

    [Fact]
    public void EachPickUpSetsItsFlagAndLeavesTheRoom()
    {
        // Entering red, green and blue first makes the spoon active so it can be taken.
        Play("go btnRed", "jump", "go btnGreen", "jump", "go btnBlue", "jump");
        Assert.Contains("bspoon=True", Play("go spoon", "jump", "show"));
        // The egg uses up the spoon, drawer2 reveals the key and the face reveals num2, which is
        // why bspoon reads False later.
        Play("go egg", "jump", "go drawer2", "jump", "go face", "jump");
        string output = Play("go num1", "jump", "go key", "jump", "go num2", "jump", "go num3", "jump", "show");
        Assert.Contains("bspoon=False bkey=True num1=True num2=True num3=True", output);
        foreach (string name in new[] { "spoon", "num1", "key", "num2", "num3" })
        {
            Assert.Null(Find(name));
        }
    }

    [Fact]
    public void EggOpensOnlyWithTheSpoonAndUsesItUp()
    {
        Assert.Contains("sound: MissSound", Play("go egg", "jump"));
        Assert.NotNull(Find("egg"));
        Assert.False(Find("num1").activeSelf);

        Play("go btnRed", "jump", "go btnGreen", "jump", "go btnBlue", "jump", "go spoon", "jump");
        string output = Play("go egg", "jump", "show");
        Assert.Null(Find("egg"));
        Assert.True(Find("num1").activeSelf);
        Assert.Contains("bspoon=False", output);
    }

    [Fact]
    public void CageOpensOnlyWithTheKeyAndUsesItUp()
    {
        Assert.Contains("sound: MissSound", Play("go cage", "jump"));
        Assert.NotNull(Find("cageDoor"));
        Assert.False(Find("wings").activeSelf);

        Play("go drawer2", "jump", "go key", "jump");
        string output = Play("go cage", "jump", "show");
        Assert.Null(Find("cageDoor"));
        Assert.Null(Find("butterfly"));
        Assert.True(Find("wings").activeSelf);
        Assert.True(Find("numCod").activeSelf);
        Assert.Contains("bkey=False", output);

        // Rebuilds and takes the key again, then runs two physics steps per frame. One jump must
        // open the cage without also printing a miss.
        Program.Build();
        Play("go drawer2", "jump", "go key", "jump");
        Room.physicsSteps = 2;
        Assert.DoesNotContain("sound: MissSound", Play("go cage", "jump"));
    }

    [Fact]
    public void TouchingTheFaceShowsNum2()
    {
        Play("go face", "jump");
        Assert.Null(Find("face"));
        Assert.True(Find("num2").activeSelf);

        Program.Build();
        // The go and jump frames get no physics step at all. The single step played by "wait 1"
        // must still deliver the touch that shows num2.
        Room.physicsSteps = 0;
        Play("go face", "jump");
        Room.physicsSteps = 1;
        Play("wait 1");
        Assert.True(Find("num2").activeSelf);
    }

    [Fact]
    public void TriggerDrawerGoesAndShowsTheKey()
    {
        Play("go drawer2", "jump");
        Assert.Null(Find("drawer2"));
        Assert.True(Find("key").activeSelf);

        Program.Build();
        // Opens the key drawer and presses it again before touching drawer2, checking that drawer2
        // still goes.
        Play("go drawer", "jump", "wait 30", "jump", "go drawer2", "jump");
        Assert.Null(Find("drawer2"));
    }

    [Fact]
    public void WindmillCodeRemovesTheDoorAndTurnsTheWingsWhileItIsHeld()
    {
        Play("go btn1", "jump");
        // After a press btn1's scale reads exactly 0.1; the next jump brings it back to 0.2.
        Assert.Equal(0.1f, Find("btn1").transform.localScale.x);
        Play("jump");
        Assert.Equal(0.2f, Find("btn1").transform.localScale.x);

        // Entering 2, 6, 8 and then playing two more frames leaves the door destroyed and the
        // wings' z angle at exactly 4.
        Play("go btn2", "jump", "go btn6", "jump", "go btn8", "jump", "wait 2");
        Assert.Null(Find("door"));
        Transform wings = Find("windmillWings").transform;
        Assert.Equal(4f, wings.eulerAngles.z);

        // After btn1 is pressed, two further frames must leave the wings' angle unchanged at 4.
        Play("go btn1", "jump", "wait 2");
        Assert.Equal(4f, wings.eulerAngles.z);
    }
}
