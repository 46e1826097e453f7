/*
 * Stage07 tests reuse the walkthrough, cutting it at a commented step with Until, then add their
 * own lines. One test plays to the clear and Stage08. Another uses the entrance key before the
 * phone step and expects only a hint. A third enters a wrong door code and expects the hint, then
 * the zoom view after back.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Stage07Tests
{
    /// <summary>
    /// The walkthrough's lines before the step whose comment starts with step.
    /// </summary>
    static string[] Until(string step) =>
        HostRun.Walkthrough("Stage07").TakeWhile(l => !l.StartsWith("# " + step)).ToArray();

    [Fact]
    public void WalkthroughPlaysToTheClear()
    {
        var (_, output) = HostRun.Play("Stage07", HostRun.Walkthrough("Stage07"));
        Assert.DoesNotContain("ERROR", output);
        Assert.Contains("scr03domaopendoor on", output);
        Assert.Equal(1, PlayerPrefs.GetInt("Stage07Clear"));
        Assert.Contains("Stage08", SceneManager.loaded);
    }

    [Fact]
    public void KeyBeforeThePhoneOnlyShowsAHint()
    {
        // The walkthrough stops before the phone step, and the key is then used on the door cover.
        // Only the hint line may result: the key stays in item_state as its _u entry and the lock
        // object stays off.
        var (host, _) = HostRun.Play("Stage07", Until("the phone").Concat(new[]
        {
            "Manager07.OnScrTapMove 3", "Manager07.OnUpCommon Up_Scr03_DomaDoor",
            "select item_Genkan_Key", "Manager07.DomaDoorCoVer",
        }).ToArray());
        Assert.Equal("ステージ07セリフ 18", host.mana.text.label.text);
        Assert.Contains("item_Genkan_Key_u", host.mana.item.item_state);
        Assert.False(host.objects.Find(o => o.name == "scr03domadoorlockopen").activeSelf);
    }

    [Fact]
    public void WrongDoorCodeShowsTheHintThenTheZoomAgain()
    {
        // All five right buttons and one twice: every press counts.
        var (host, _) = HostRun.Play("Stage07", Until("a wrong code").Concat(new[]
        {
            "Manager07.OnUpCommon Up_Scr03_DomaDoorZoom", "DomadoorInputSt07.OnBtn 0", "DomadoorInputSt07.OnBtn 1",
            "DomadoorInputSt07.OnBtn 3", "DomadoorInputSt07.OnBtn 4", "DomadoorInputSt07.OnBtn 6",
            "DomadoorInputSt07.OnBtn 6", "DomadoorInputSt07.OnOkBtn", "wait 1",
        }).ToArray());
        Assert.Equal("ステージ07セリフ 14", host.mana.text.label.text);
        host.Run("back");
        // Back must return to the zoom view rather than closing it, with the door still shut and
        // no clear saved.
        Assert.Equal("Up_Scr03_DomaDoorZoom", host.mana.up_screen.now_up);
        Assert.False(host.objects.Find(o => o.name == "scr03domaopendoor").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Stage07Clear"));
    }
}
