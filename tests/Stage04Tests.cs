/*
 * Stage04 is played through HostRun.Play twice. The full walkthrough must show the new-year scene
 * state, play the door tween before loading Stage05 and save the clear. Opening the storeroom door
 * without the key must leave everything shut.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Stage04Tests
{
    [Fact]
    public void WalkthroughPlaysThroughTheNewYearToTheClear()
    {
        var (host, output) = HostRun.Play("Stage04", HostRun.Walkthrough("Stage04"));
        Assert.DoesNotContain("ERROR", output);
        Assert.Contains("count1 on", output);
        Assert.Contains("music: NewYear", output);
        // Active looks objects up by name in host.objects, so each check reads the state left at
        // the end of the run.
        bool Active(string name) => host.objects.Find(o => o.name == name).activeSelf;
        Assert.True(Active("obj_Day_Niwa") && Active("Niwa_sekisetu") && Active("scr03mochi"));
        Assert.False(Active("imaojyu") || Active("SnowSystem"));
        // Comparing IndexOf values checks that the door tween is printed before the Stage05 load.
        Assert.True(output.IndexOf("tween MonookiDoor plays forward") < output.IndexOf("scene load: Stage05"));
        Assert.Equal(1, PlayerPrefs.GetInt("Stage04Clear"));
        // Single requires Stage05 to be the only scene loaded.
        Assert.Equal("Stage05", SceneManager.loaded.Single());
    }

    [Fact]
    public void StoreroomDoorWithoutTheKeyStaysShut()
    {
        // The wait of 5 gives any tween or scene load time to run. An empty loaded list and a
        // clear value of 0, which is what GetInt returns for an absent key, then show the door
        // stayed shut.
        var (host, output) = HostRun.Play("Stage04",
            "Manager04.OnScrTapMove 1",
            "Manager04.OnUpCommon Up_Scr01_MonookiDoor",
            "Manager04.Monookidoor",
            "back",
            "wait 5");
        Assert.Contains("text: 共通セリフ 18", output);
        Assert.DoesNotContain("MonookiDoor plays forward", output);
        Assert.Equal("", host.mana.up_screen.now_up);
        Assert.Equal(0, PlayerPrefs.GetInt("Stage04Clear"));
        Assert.Empty(SceneManager.loaded);
    }
}
