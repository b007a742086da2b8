/*
 * Checks the title scene without calling Game(): Start loads the game scene, Credits opens an
 * overlay that refuses Close before it is opened, Quit ends a run both from the title and from the
 * pause panel, and the help panel slides in and out.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests : Play
{
    [Fact]
    public void StartLoadsTheGameScene()
    {
        Do("click Menu/Start", "frames 1");
        Assert.Equal("10", Get<Text>("Canvas/goldtext").text);
    }

    [Fact]
    public void CreditsOpenAndCloseAndAreKeptOutBefore()
    {
        Do("click Canvas/Close");
        Assert.Contains("keeps the click out", output.ToString());
        // Before credits are opened, the animator has no state.
        Assert.Null(Get<Animator>("GameObject").state);
        Do("click Menu/Credits");
        CanvasGroup overlay = Get<CanvasGroup>("Canvas");
        Assert.True(overlay.alpha == 1 && overlay.interactable && overlay.blocksRaycasts);
        Assert.Equal("zhizuomingdan", Get<Animator>("GameObject").state);
        Do("click Canvas/Close");
        Assert.Equal("zhizuomingdan2", Get<Animator>("GameObject").state);
    }

    [Fact]
    public void QuitEndsTheRunFromTheTitleAndFromTheGamePanel()
    {
        var shown = new StringWriter();
        // Quit from the title ends the run, so the following show prints nothing.
        Program.Run(new StringReader("click Menu/Quit\nshow"), shown);
        Assert.Equal("", shown.ToString());
        // Quit is refused during play; after the 31-frame pause fade it is accepted, and show
        // prints no timeScale.
        Program.Run(new StringReader("click Menu/Start\nframes 2\nclick tuichuButton\nclick StopButton\nframes 31\nclick tuichuButton\nshow"), shown);
        Assert.Contains("tuichuButton: a CanvasGroup keeps the click out", shown.ToString());
        Assert.DoesNotContain("timeScale", shown.ToString());
    }

    [Fact]
    public void IntroPanelShowsAndHides()
    {
        Game();
        Do("click HelpButton");
        Assert.Equal("(0.00, -19.00, 0.00)", GameObject.Find("Canvas/Image").transform.localPosition.ToString());
        Do("click Image/Close");
        // Close moves the help image 2850 units left, off screen.
        Assert.Equal("(-2850.00, -19.00, 0.00)", GameObject.Find("Canvas/Image").transform.localPosition.ToString());
    }
}
