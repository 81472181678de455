using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests run one at a time on the stand-in's static scene.
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        Program.BuildScene();
    }

    static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Program.Command(line);
    }

    /// <summary>
    /// The dice asset is not in the scene, so this array stays empty until a dice button has
    /// instantiated copies.
    /// </summary>
    static GameObject[] Dice => GameObject.FindGameObjectsWithTag("Finish");
    static Rigidbody Body => GameObject.FindGameObjectsWithTag("Respawn").Single().rigidbody;
    static Rect Inset(string name) => GameObject.Find(name).guiTexture.pixelInset;

    [Theory]
    [InlineData("touch 300 30")]
    [InlineData("click 300 30")]
    public void DiceButtonReplacesTheDice(string press)
    {
        // Start runs before the mouse messages in the same frame, so the first click already hits
        // TdiceN1's laid-out inset, x 150 to 200 and y 10 to 60; 300, 30 falls in TdiceN3, x 290
        // to 340.
        Run("click 160 30", "wait 0.2", press);
        Assert.Single(Dice);
        Run("wait 0.02");
        Assert.Single(Dice);
        Run("wait 0.2");
        Assert.Equal(3, Dice.Length);
        Assert.All(Dice, d => Assert.Equal(new Vector3(15, 56.30719f, -14), d.transform.position));
        Assert.True(GameObject.Find("Main Camera").GetComponent<Shake>().ShakeAllow);
    }

    [Fact]
    public void HoverWidensADiceButton()
    {
        // Hovering is seen only through the OnMouseEnter and OnMouseExit messages, so the width
        // changes as the pointer moves on and off the button.
        Run("move 160 30");
        Assert.Equal(60, Inset("TdiceN1").width);
        Run("move 100 300");
        Assert.Equal(50, Inset("TdiceN1").width);
    }

    [Fact]
    public void ShakePushesTheDice()
    {
        Run("touch 160 30", "wait 0.2", "accel 0 0 -3");
        Assert.Equal(new Vector3(0, 600, 600), Body.force);
        Assert.Equal(new Vector3(5500, 100, 5500), Body.torque);
        Assert.Contains("Vibrate", output.ToString());
        Assert.Contains("PlayOneShot shake", output.ToString());
    }

    [Fact]
    public void ClickTestPushesTheDice()
    {
        Run("touch 160 30", "click 250 410");
        Assert.Equal(new Vector3(0, 400, 400), Body.force);
        Assert.Equal(3.1f, Time.timeScale);
    }

    [Theory]
    [InlineData("touch 450 720")]
    [InlineData("click 450 720")]
    public void LinkButtonOpensItsAddress(string press)
    {
        Run(press);
        Assert.Contains("OpenURL https://example.org/TFb", output.ToString());
    }

    [Fact]
    public void QuitWaitsOneSecondOfGameTime()
    {
        // The Quit text box hangs below 24, 400 with 4 glyphs of 10 pixels, so it covers x 24 to
        // 64 and y 380 to 400.
        Run("click 30 390");
        Assert.Equal("B y e !", GameObject.Find("Quit").GetComponent<GUIText>().text);
        // wait 0.3 runs 15 frames and wait 0.1 runs 5 more, after the single frame of the click.
        Run("wait 0.3");
        Assert.False(Application.hasQuit);
        Run("wait 0.1");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void StartLaysOutTheButtonsAndClearsTheHelp()
    {
        Run("wait 0.02");
        Assert.Equal((150, 10), (Inset("TdiceN1").x, Inset("TdiceN1").y));
        Assert.Equal((220, 10), (Inset("TdiceN2").x, Inset("TdiceN2").y));
        Assert.Equal((290, 10), (Inset("TdiceN3").x, Inset("TdiceN3").y));
        Assert.Equal((5, 745), (Inset("Dralator3").x, Inset("Dralator3").y));
        Assert.Equal(new[] { 435f, 443, 441 }, new[] { "TGPlus", "TFb", "TTwiter" }.Select(n => Inset(n).x));
        GUIText help = GameObject.Find("Help").GetComponent<GUIText>();
        // wait 8 runs 400 frames.
        Run("wait 8");
        Assert.NotEmpty(help.text);
        Run("wait 0.1");
        Assert.Empty(help.text);
    }

    [Fact]
    public void NoPushAtOrBelowTwoGNorWhileShakeIsOff()
    {
        Run("touch 160 30", "wait 0.2", "accel 0 0 -2");
        // This calls the camera's ToggleShakeAllow directly with false, which no typed command can
        // do.
        GameObject.Find("Main Camera").SendMessage("ToggleShakeAllow", false, SendMessageOptions.DontRequireReceiver);
        Run("accel 0 0 -3");
        Assert.Equal(Vector3.zero, Body.force);
        Assert.DoesNotContain("Vibrate", output.ToString());
    }

    [Fact]
    public void NoDieForAMissedOrOngoingTouchOrForCntZero()
    {
        Run("touch 100 300");
        // Command only makes Began touches, so a Moved touch is set by hand and run for one frame;
        // it is left set afterwards until the next touch command replaces it.
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(160, 30) } };
        Engine.Frame();
        GameObject.Find("TdiceN1").GetComponent<InitDices>().Cnt = 0;
        Run("touch 160 30", "wait 0.2");
        Assert.Empty(Dice);
        Assert.DoesNotContain("OpenURL", output.ToString());
    }
}
