/*
 * Drives scenes through HostRun with command strings and checks the game's state afterwards: the
 * order-free answer comparison, the item bar, the back button and the dialogue label. Each Play
 * builds a new Host, and later Run calls on the returned host continue that same scene.
 */
using System.Collections.Generic;
using Xunit;

public class GameManagerTests
{
    [Fact]
    public void ListSortLetsTheNeededPressesCountInAnyOrderOnly()
    {
        var answers = new List<int> { 3, 5, 9 };
        // Worked cases with answers 3, 5, 9: 9,3,5 sorts to 3,5,9 and matches; 9,3 gives 3,9,
        // which is too short; 9,3,5,5 keeps the repeat; 1 has IndexOf -1, so 1,3,5,9 fails; and
        // 5,3,9 compared unsorted never matches.
        Assert.True(MyExtention.ListSort(new List<int> { 9, 3, 5 }, answers).ListEqual(answers));
        Assert.False(MyExtention.ListEqual(MyExtention.ListSort(new List<int> { 9, 3 }, answers), answers));
        Assert.False(MyExtention.ListEqual(MyExtention.ListSort(new List<int> { 9, 3, 5, 5 }, answers), answers));
        Assert.False(MyExtention.ListEqual(MyExtention.ListSort(new List<int> { 1, 9, 3, 5 }, answers), answers));
        Assert.False(new List<int> { 5, 3, 9 }.ListEqual(answers));
    }

    [Fact]
    public void TheItemBarSelectsOneHeldItemAndUseTakesItOut()
    {
        var (host, _) = HostRun.Play("Stage04", "Manager04.GetMati", "back", "Manager04.GetRemoconButton", "back",
            "select item_Match", "select item_8button");
        // Selecting item_8button after item_Match shows it as item_8button_u, and selecting it
        // once more returns it to item_8button.
        Assert.Equal(new[] { "item_Match", "item_8button_u" }, host.mana.item.item_state);
        host.Run("select item_8button");
        Assert.Equal(new[] { "item_Match", "item_8button" }, host.mana.item.item_state);
        host.Run("select item_Match");
        host.Run("Manager04.TouroOnFireToGetKey");
        Assert.Equal(new[] { "item_8button" }, host.mana.item.box_state);
        Assert.Equal(new[] { "item_8button" }, host.mana.item.item_state);
    }

    [Fact]
    public void BackReturnsOneCloseUpAndIsRefusedOnceAllAreClosed()
    {
        var (host, output) = HostRun.Play("Stage02", "Manager02.OnUpCommon Up_Scr03_Kitchen_drawer", "Manager02.OnKichinDrawer", "back");
        Assert.Equal("Up_Scr03_Kitchen_drawer", host.mana.up_screen.now_up);
        host.Run("back");
        Assert.Equal("", host.mana.up_screen.now_up);
        Assert.False(host.objects.Find(o => o.name == "Up_Scr03_Kitchen_drawer_input").activeSelf);
        Assert.True(host.mana.ui.tool.move.obj.activeSelf);
        (host, output) = HostRun.Play("Stage02", "back");
        Assert.Contains("ERROR the back button is hidden", output);
    }

    [Fact]
    public void TextShowsTheEventsLineWithItsTagsAndWarnsOfAMissingOne()
    {
        var (host, _) = HostRun.Play("Stage02");
        TextEvent common = host.mana.text.events.Find(e => e.event_name == "共通セリフ");
        common.parameters[6].tags.Add(new TextTag { target = "共通", tag_code = "ff0000" });
        host.Run("Manager02.OnKichinClear");
        Assert.Equal("[ff0000]共通[-]セリフ 6", host.mana.text.label.text);
        Assert.Equal(new[] { "[ff0000]共通[-]セリフ 6" }, host.mana.text.log);
        common.parameters.RemoveRange(6, common.parameters.Count - 6);
        string output = HostRun.Capture(() => host.Run("Manager02.IroriInputClear"));
        Assert.Contains("warning: セリフがありません: 共通セリフ 6", output);
    }
}
