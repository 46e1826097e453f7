/*
 * Stage08 is played through HostRun.Play and checked by its printed output, host state,
 * PlayerPrefs, opened URLs and the audio controller. One test covers the full prayer and result.
 * Another covers a wrong offering order and the back that follows it. A third drives the
 * ParticleGokou effect alone by timed waits.
 */
using UnityEngine;
using Xunit;

public class Stage08Tests
{
    [Fact]
    public void WalkthroughPraysAndShowsTheResultWithTheClearSavedAndSent()
    {
        var (host, output) = HostRun.Play("Stage08", HostRun.Walkthrough("Stage08"));
        Assert.DoesNotContain("ERROR", output);
        Assert.DoesNotContain("error:", output);
        int pray = output.IndexOf("hand03 on");
        // Because IndexOf returns -1 when absent, 0 < pray requires hand03 on to be printed. It
        // must also come before the result sound.
        Assert.True(0 < pray && pray < output.IndexOf("sound: select_result"));
        Assert.Equal(1, PlayerPrefs.GetInt("Stage08Clear"));
        Assert.Contains("server: log sent", output);
        Assert.Contains("ad: banner hidden", output);
        Assert.Contains("ad: rectangle hidden", output);
        Assert.True(host.mana.isresult);
        Assert.True(host.objects.Find(o => o.name == "result").activeSelf);
        Assert.False(host.objects.Find(o => o.name == "resultblock").activeSelf);
        Assert.Contains("http://line.example/friends", Application.openedURLs);
        Assert.False(AudioController.IsPlaying("select_result"));
    }

    [Fact]
    public void WrongOfferingOrderShowsItsLineAndClosesThePanelThenBackClosesTheLine()
    {
        // After item_Goen is offered, seven presses (1 5 4 4 2 3 2) give a wrong order. The wait
        // lets the error sound and line play.
        var (host, output) = HostRun.Play("Stage08", "Manager08.GetGoen", "back",
            "Manager08.OnUpCommon Up_Scr09_Osaisen", "Manager08.UpOsaisen", "select item_Goen", "Manager08.UpSanpaiUi",
            "LastInputSt08.OnBtn1", "LastInputSt08.OnBtn5", "LastInputSt08.OnBtn4", "LastInputSt08.OnBtn4",
            "LastInputSt08.OnBtn2", "LastInputSt08.OnBtn3", "LastInputSt08.OnBtn2", "wait 1");
        Assert.Contains("sound: error", output);
        Assert.Contains("text: ステージ08セリフ 12", output);
        Assert.Equal("Up_Text", host.mana.up_screen.now_up);
        Assert.False(host.objects.Find(o => o.name == "SanpaiUp_Ui").activeSelf);
        Assert.True(host.objects.Find(o => o.name == "sanpaibutton").activeSelf);
        Assert.DoesNotContain("anim2.goen", output);
        // Capture records only what this back prints, so the ERROR check covers just closing the
        // line.
        output = HostRun.Capture(() => host.Run("back"));
        Assert.DoesNotContain("ERROR", output);
        Assert.Equal("", host.mana.up_screen.now_up);
        Assert.True(host.objects.Find(o => o.name == "move").activeSelf);
    }

    [Fact]
    public void ParticleGokouGrowsThenWhitesOutAndMovesToTheResultOnce()
    {
        // With no script lines, the scene only loads, and ParticleGokou is switched on by hand.
        var (host, _) = HostRun.Play("Stage08");
        host.objects.Find(o => o.name == "ParticleGokou").SetActive(true);
        host.Run("wait 3.9");
        ParticleSystem panim = host.objects.Find(o => o.name == "panim").GetComponent<ParticleSystem>();
        // At 3.9 seconds the start size must lie between 5 and 8.1, and the result is not yet
        // shown.
        Assert.InRange(panim.main.startSize.constantMax, 5f, 8.1f);
        Assert.False(host.objects.Find(o => o.name == "result").activeSelf);
        string output = HostRun.Capture(() => host.Run("wait 6"));
        Assert.True(host.objects.Find(o => o.name == "result").activeSelf);
        // Equal first and last indexes mean the log is printed at most once in those six seconds.
        // The Contains check then rules out both being -1.
        Assert.Equal(output.IndexOf("server: log sent"), output.LastIndexOf("server: log sent"));
        Assert.Contains("server: log sent", output);
        Assert.True(panim.main.startSize.constantMax > 40f);
    }
}
