/*
 * Stage05 is checked with HostRun.Play: the walkthrough must clear the stage, show the footprints
 * and open door, and queue Stage06. Two code panels are tried with wrong inputs. The bear shelf
 * must offer its input view again after a failure. The big shelf drawer must fail on one button
 * set and open on another.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Stage05Tests
{
    [Fact]
    public void WalkthroughClearsTheStage()
    {
        var (host, output) = HostRun.Play("Stage05", HostRun.Walkthrough("Stage05"));
        Assert.DoesNotContain("ERROR", output);
        Assert.True(host.objects.Find(o => o.name == "zenshin_ashiato").activeSelf);
        Assert.True(host.objects.Find(o => o.name == "dooropen").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Stage05Clear"));
        Assert.Contains("Stage06", SceneManager.loaded);
    }

    [Fact]
    public void WrongBearCodeShowsItsLineAndTheInputAgain()
    {
        // After a wrong bear code, a wait and back, tapping the drawer again must give the input
        // view again. The 共通セリフ 6 line must be absent and kumashelf still hidden.
        var (host, output) = HostRun.Play("Stage05", "Manager05.Scr05KumaDrawer", "KumaShelfInputSt05.OnBtn 0",
            "KumaShelfInputSt05.OnOkBtn", "wait 1", "back", "Manager05.Scr05KumaDrawer");
        Assert.Contains("text: ステージ05セリフ 2", output);
        Assert.DoesNotContain("共通セリフ 6", output);
        Assert.Equal("UP_Scr07_small_shelf_input", host.mana.up_screen.now_up);
        Assert.False(host.objects.Find(o => o.name == "kumashelf").activeSelf);
    }

    [Fact]
    public void WrongDrawerSetFailsThenTheSetOutOfOrderOpensIt()
    {
        var (host, output) = HostRun.Play("Stage05", "Manager05.BigShelfUnderDrawer", "DrawerInputSt05.OnBtn 2",
            "DrawerInputSt05.OnBtn 4", "DrawerInputSt05.OnOkBtn", "back");
        Assert.Contains("text: ステージ05セリフ 2", output);
        Assert.Equal("UP_Scr07BigShelf_input", host.mana.up_screen.now_up);

        (host, output) = HostRun.Play("Stage05", "Manager05.BigShelfUnderDrawer", "DrawerInputSt05.OnBtn 8",
            "DrawerInputSt05.OnBtn 2", "DrawerInputSt05.OnBtn 4", "DrawerInputSt05.OnOkBtn", "back", "Manager05.BigShelfUnderDrawer");
        Assert.Contains("text: 共通セリフ 6", output);
        Assert.True(host.objects.Find(o => o.name == "underbigshelf").activeSelf);
    }
}
