/*
 * Drives the timer mod through one run on the stub game, checking the clock text, the menu page,
 * the HUD editor's copy and sprites, dragging, reset and placement against the window bottom.
 */
using BrigadeModMenu;
using MelonLoader;
using MissionTimer;
using UnityEngine;
using Xunit;

public class Tests
{
    [Fact]
    public void JobsRun()
    {
        var mod = new MissionTimerMod();
        mod.OnInitializeMelon();
        Run.Start();
        // The expected text is 2:05, because 125 / 60 gives 2 minutes and 125 % 60 gives 5
        // seconds, padded to two digits.
        Run.MissionTime = 125;
        mod.OnUpdate();
        var live = MissionTimerMod.LiveLabel()!;
        Assert.Equal("2:05", live.GetComponent<TMPro.TMP_Text>()!.text);
        var page = Menu.Pages[0];
        Assert.Equal(8, page.Count);
        ((MenuButton[])page[2])[0].OnClick();
        Assert.NotNull(HudEditor.Recorded("RunProgress_Panel/Progress_Slider/Fill Area/ObjectiveLine1"));
        Assert.NotNull(HudEditor.Sprite("ui_stat_icon_time"));
        HudEditor.Drag(new(10, 500));
        mod.OnUpdate();
        // WindowBottom is still null, so the label sits at (OffsetX, OffsetY).
        Assert.Equal(new Vector2(10, 200), live.anchoredPosition);
        HudEditor.ResetElement();
        Run.WindowBottom = -40;
        mod.OnUpdate();
        // FollowPanels is on and -40 lies below OffsetY, so y becomes -40.
        Assert.Equal(new Vector2(0, -40), live.anchoredPosition);
        var other = MelonPreferences.CreateCategory("Other");
        other.CreateEntry("Shown", 1);
        other.CreateEntry("Hidden", 2, true);
        Assert.Single(Menu.AddPage("Other", "Other").Category(other).Entry(null!));
        Assert.Contains("Other", Menu.HiddenCategories);
    }
}
