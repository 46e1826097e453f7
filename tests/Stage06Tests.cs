/*
 * Stage06 is checked through HostRun.Play, using slices of its walkthrough to start part way. The
 * tests cover the full clear, the summer episode on its own, closing the phone view after the rice
 * cake, a drawer lock left too early and chopstick swaps. Slices are found by Array.IndexOf on
 * exact walkthrough lines, so those lines must stay in the walkthrough.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Stage06Tests
{
    /// <summary>
    /// Find returns the first object with the name, or null when none matches.
    /// </summary>
    static GameObject Find(Host host, string name) => host.objects.Find(o => o.name == name);

    [Fact]
    public void WalkthroughPlaysThroughTheSummerEpisodeToTheClear()
    {
        var (host, output) = HostRun.Play("Stage06", HostRun.Walkthrough("Stage06"));
        Assert.DoesNotContain("ERROR", output);
        // Summer mode must be switched on before the futon object appears.
        Assert.True(output.IndexOf("Screen_Summer on") < output.IndexOf("scr00futon on"));
        Assert.Equal(1, PlayerPrefs.GetInt("Stage06Clear"));
        Assert.Contains("Stage07", SceneManager.loaded);
    }

    [Fact]
    public void SummerEpisodeEndsInSummerclearAndWakesThePlayer()
    {
        string[] walk = HostRun.Walkthrough("Stage06");
        int start = Array.IndexOf(walk, "Summer_Mode.OnStartBtn"), end = Array.IndexOf(walk, "Manager06.OnFuton");
        // TitleShow and a two-second wait come first. The walkthrough is then replayed from
        // OnStartBtn up to, but not including, OnFuton, since a range end is exclusive. The futon
        // is therefore never tapped here, and scr00futon must come on from the episode's own
        // ending.
        var (host, output) = HostRun.Play("Stage06", new[] { "Summer_Mode.TitleShow", "wait 2" }.Concat(walk[start..end]).ToArray());
        Assert.DoesNotContain("ERROR", output);
        Assert.Contains("label serif: seriflabels[4]", output);
        Assert.True(output.IndexOf("label serif: seriflabels[8]") < output.IndexOf("clearbtn on"));
        Assert.True(Find(host, "scr00futon").activeSelf);
        Assert.False(Find(host, "jyudenmax").GetComponent<Collider>().enabled);
        Assert.Equal(0, host.mana.screen.now_screen);
    }

    [Fact]
    public void AfterTheRiceCakeThePhoneViewClosesWithBack()
    {
        string[] walk = HostRun.Walkthrough("Stage06");
        var (host, output) = HostRun.Play("Stage06", walk[..(Array.IndexOf(walk, "wait 13") + 1)]
            .Concat(new[] { "Manager06.OnScrTapMove 0", "Manager06.OnUpCommon Up_Scr00_Sumaho", "back" }).ToArray());
        Assert.DoesNotContain("ERROR", output);
        Assert.Equal("", host.mana.up_screen.now_up);
    }

    [Fact]
    public void DrawerLockLeftBeforeHalfASecondStaysShut()
    {
        // Two presses of button 0 and eight of button 2 are followed by back after only 0.3 s.
        // Reopening must then show the lock view with the drawer still closed.
        var lines = new[] { "Manager06.OnUpCommon UP_Scr06_Hagoita", "Manager06.HgoitaDrawerOpen" }
            .Concat(Enumerable.Repeat("HagoitaInputSt06.OnBtn 0", 2)).Concat(Enumerable.Repeat("HagoitaInputSt06.OnBtn 2", 8))
            .Concat(new[] { "wait 0.3", "back", "wait 1", "Manager06.HgoitaDrawerOpen", "wait 0.3" });
        var (host, output) = HostRun.Play("Stage06", lines.ToArray());
        Assert.DoesNotContain("key-in2", output);
        Assert.Equal("UP_Scr06_UPUP_HagoitaShelf_Lock_01", host.mana.up_screen.now_up);
        Assert.False(Find(host, "hagoitadrawer_open").activeSelf);
    }

    [Fact]
    public void ChopstickSwappedWithItselfChangesNothing()
    {
        var (host, output) = HostRun.Play("Stage06", "Summer_Mode.OnSummerTable",
            "Summer_Mode.OnTableChopstick 1", "Summer_Mode.OnTableChopstick 1");
        SpriteRenderer stick = Find(host, "chopsticks1").GetComponent<SpriteRenderer>();
        Assert.Equal("chopsticks1_1", stick.sprite.name);
        Assert.Equal(Color.white, stick.color);
        // Taps come in pairs, as the self-swap above shows. These six swap chopsticks 0, 1 and 2
        // each with 3, after which blocker must be active.
        foreach (string num in "0 3 1 3 2 3".Split(' ')) { host.Run("Summer_Mode.OnTableChopstick " + num); }
        Assert.True(Find(host, "blocker").activeSelf);
    }
}
