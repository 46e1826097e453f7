/*
 * Stage02 is run through HostRun.Play, and the checks fall on the printed output, PlayerPrefs, the
 * loaded scenes and the host's objects. The full walkthrough must clear the stage and queue
 * Stage03. Three short scripts check what back does after a wrong drawer code, after a wrong box
 * placement and after a cut on the knife view.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Stage02Tests
{
    [Fact]
    public void WalkthroughClearsTheStage()
    {
        var (_, output) = HostRun.Play("Stage02", HostRun.Walkthrough("Stage02"));
        Assert.DoesNotContain("ERROR", output);
        Assert.Equal(1, PlayerPrefs.GetInt("Stage02Clear"));
        Assert.Contains("Stage03", SceneManager.loaded);
    }

    [Fact]
    public void WrongDrawerCodeShowsItsLineAndTheInputAgainAfterBack()
    {
        var (host, output) = HostRun.Play("Stage02", "tap scr03_Kitchen_col", "Manager02.OnKichinDrawer",
            "DomaDrawerInputSt02.OnBtn 1", "DomaDrawerInputSt02.OnOkBtn", "back");
        Assert.Contains("text: ステージ02セリフ 18", output);
        Assert.DoesNotContain("key-in2", output);
        Assert.Equal("Up_Scr03_Kitchen_drawer_input", host.mana.up_screen.now_up);
    }

    [Fact]
    public void WrongBoxPlacementResetsTheBoxOnBack()
    {
        var (host, output) = HostRun.Play("Stage02", "Manager02.GetEbiAndMemo", "back", "Manager02.Oseti",
            "Manager02.JubakoInEbi032", "Manager02.JubakoInEbi022");
        Assert.Contains("text: ステージ02セリフ 20", output);
        Assert.True(host.objects.Find(o => o.name == "masterbroker").activeSelf);
        // Before back, masterbroker is still shown. Back must hide it, show both damy objects
        // again and leave ebi02false off.
        host.Run("back");
        Assert.False(host.objects.Find(o => o.name == "masterbroker").activeSelf);
        Assert.True(host.objects.Find(o => o.name == "ebi02damy").activeSelf);
        Assert.True(host.objects.Find(o => o.name == "ebi03damy").activeSelf);
        Assert.False(host.objects.Find(o => o.name == "ebi02false").activeSelf);
    }

    [Fact]
    public void KamabokoCutOnTheKnifeViewIsNotCutAgainOnBack()
    {
        var (host, _) = HostRun.Play("Stage02", "Manager02.GetKamaboko", "back", "Manager02.GetKnifescr02",
            "select item_Kamaboko_01", "Manager02.CutKamaboko", "back");
        // Only item_Kamaboko_02 may remain in box_state, so the back after CutKamaboko closes the
        // view without cutting again, leaving now_up empty.
        Assert.Equal(new[] { "item_Kamaboko_02" }, host.mana.item.box_state);
        Assert.Equal("", host.mana.up_screen.now_up);
    }
}
