/*
 * Registers a menu page of timer settings and a HUD editor element that previews the timer on the
 * recorded progress bar. Build reads the base size and the objective-line fractions stored earlier
 * through SaveBaseSize and SaveMarkers. It keeps the label, icon, area and lines in static fields,
 * and Place then reapplies size, icon, position and line visibility from them. The offset and size
 * callbacks read and write the mod's preferences.
 */
using System.Runtime.CompilerServices;
using BrigadeModMenu;
using MelonLoader;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MissionTimer;

// Adds a "Mission Timer" page to the mod menu, and lets the timer's position, size and objective lines be
// previewed and dragged around like the rest of the HUD.
internal static class MenuPage
{
    private const string BaseSizeKey = "MissionTimer.BaseSize";   // the size the timer started at, before the slider

    private const string MarkersKey = "MissionTimer.ObjectiveLines";   // where the objective lines belong, across the bar

    /// <summary>
    /// Cleared at the start of Build and set once the label exists, so Place does nothing whenever
    /// Build returned early.
    /// </summary>
    private static TMP_Text? _preview;
    private static Image? _icon;
    private static RectTransform? _area;
    /// <summary>
    /// Line objects made by BuildLines, which Place shows or hides to match the Show Objective
    /// Lines setting.
    /// </summary>
    private static readonly System.Collections.Generic.List<GameObject> _lines = new();

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void Register()
    {
        // Recorded under the same name that Build later passes to HudEditor.Sprite for the clock
        // icon.
        HudEditor.RecordSprites(new[] { "ui_stat_icon_time" });
        HudEditor.Register(Element);
        Menu.AddPage("MissionTimer", "Mission Timer")
            .Entry(MissionTimerMod.Enabled, () => "Show Mission Time")
            .Entry(MissionTimerMod.ShowMarkers, () => "Show Objective Lines")
            .Buttons(new[] { new MenuButton("Edit Position & Size", () => HudEditor.Open(Element), false) })
            .Entry(MissionTimerMod.FollowPanels, () => "Move Below Objective Windows")
            .Note(() => "With the setting above on, the time moves down below an objective's window only when the window would cover it, wherever you've put it.")
            .Entry(MissionTimerMod.Size, () => "Text Size")
            .Entry(MissionTimerMod.OffsetX, () => "Move Left / Right")
            .Entry(MissionTimerMod.OffsetY, () => "Move Up / Down");
    }

    #region Entry

    private static readonly HudElement Element = new()
    {
        Name = "Mission Timer",
        Build = parent =>
        {
            _preview = null;
            var baseSize = HudEditor.Measured(BaseSizeKey);
            var bar = HudEditor.Recorded("RunProgress_Panel/Progress_Slider");
            // Without a stored base size or a recorded progress bar there is nothing to build, so
            // the element returns null.
            if (baseSize == null || bar == null) return null;
            _area = parent;

            // A copy of the run timer comes out already styled the same; without one, build from scratch.
            var timer = HudEditor.Recorded("RunProgress_Panel")?.GetComponentInChildren<TMP_Text>(true);
            var go = timer != null ? UnityEngine.Object.Instantiate(timer.gameObject, bar, false) : NewText(bar);
            // Only the first stored value is read, matching the one-element array that
            // SaveBaseSize stores.
            MissionTimerMod.CurrentBaseSize = baseSize[0];
            _preview = MissionTimerMod.StyleLabel(go);
            // Sample text shown in the preview in place of a real time.
            _preview.text = "12:34";
            var clock = HudEditor.Sprite("ui_stat_icon_time");
            _icon = clock != null ? MissionTimerMod.AddIcon(_preview, clock) : null;
            BuildLines(bar);
            return _preview.rectTransform;
        },
        Place = _ =>
        {
            if (_preview == null) return;
            MissionTimerMod.ApplySizeTo(_preview);
            MissionTimerMod.PlaceIcon(_preview, _icon);
            MissionTimerMod.PlaceLabel(_preview, _area);
            // A line is toggled only when its state differs from the setting, and null entries are
            // skipped.
            foreach (var line in _lines)
                if (line != null && line.activeSelf != MissionTimerMod.ShowMarkers.Value)
                    line.SetActive(MissionTimerMod.ShowMarkers.Value);
        },
        Live = MissionTimerMod.LiveLabel,
        GetOffset = () => new Vector2(MissionTimerMod.OffsetX.Value, MissionTimerMod.OffsetY.Value),
        SetOffset = v =>
        {
            // Horizontal offsets are kept within -2500 to 2500 and vertical ones within -1900 to
            // 200, so a drag to y = 300 is stored as 200.
            MissionTimerMod.OffsetX.Value = Mathf.Clamp(v.x, -2500f, 2500f);
            MissionTimerMod.OffsetY.Value = Mathf.Clamp(v.y, -1900f, 200f);
        },
        GetSize = () => MissionTimerMod.Size.Value,
        SetSize = s => MissionTimerMod.Size.Value = s,
        Reset = () =>
        {
            // Returns the timer to no offset and a size of 1.
            MissionTimerMod.OffsetX.Value = 0f;
            MissionTimerMod.OffsetY.Value = 0f;
            MissionTimerMod.Size.Value = 1f;
        },
    };

    #endregion

    #region Objective lines

    private static GameObject NewText(Transform parent)
    {
        // Used when no run timer text was recorded: a bare TextMeshPro object under the bar, which
        // StyleLabel then styles.
        var go = new GameObject("Text");
        go.transform.SetParent(parent, false);
        go.AddComponent<TextMeshProUGUI>();
        return go;
    }

    private static void BuildLines(RectTransform bar)
    {
        // Re-entering the editor builds them again.
        _lines.Clear();
        var progress = HudEditor.Measured(MarkersKey);
        var area = bar.Find("Fill Area")?.GetComponent<RectTransform>();
        // With no stored fractions or no Fill Area under the bar, no lines are made and the list
        // stays empty.
        if (progress == null || area == null) return;
        var fill = area.transform.Find("Fill")?.GetComponent<Image>();
        // Lines take the bar fill's color when a Fill image exists, otherwise a near-white
        // default.
        var color = fill != null ? fill.color : new Color(1f, 1f, 0.95f, 1f);
        // Kept at least 10 units tall, even if the fill area has zero or very small height.
        var height = Mathf.Max(area.rect.height, 10f);
        // One line per stored fraction, with its index passed along.
        for (var i = 0; i < progress.Length; i++)
            _lines.Add(ObjectiveMarkers.CreateLine(area, progress[i], color, height, i));
    }

    // Where each line belongs, as fractions of the bar.
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SaveMarkers(float[] progress) => HudEditor.Measure(MarkersKey, progress);

    #endregion

    /// <summary>
    /// Stores the size the timer starts at, so the editor preview can begin at that size.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SaveBaseSize(float size) => HudEditor.Measure(BaseSizeKey, new[] { size });
}
