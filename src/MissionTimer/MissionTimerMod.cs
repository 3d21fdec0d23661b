/*
 * Adds a mission clock to the game's run-progress panel. Each frame it looks for the panel, and
 * the first time it sees a new HUD it records the timer's font size and the objective positions
 * for the menu page. It then clones the game's timer text under the progress slider. After that,
 * every frame writes the elapsed time as minutes and seconds and applies the enabled flag, size
 * and position from the preferences.
 */
using MelonLoader;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MissionTimer;

public class MissionTimerMod : MelonMod
{
    private static readonly MelonPreferences_Category Category = MelonPreferences.CreateCategory("MissionTimer");

    internal static readonly MelonPreferences_Entry<bool> Enabled = Category.CreateEntry("Enabled", true),
        ShowMarkers = Category.CreateEntry("ShowMarkers", true),
        FollowPanels = Category.CreateEntry("FollowPanels", true);

    internal static readonly MelonPreferences_Entry<float> Size = Category.CreateEntry("Size", 1f),
        OffsetX = Category.CreateEntry("OffsetX", 0f),
        OffsetY = Category.CreateEntry("OffsetY", 0f);

    internal static float CurrentBaseSize;

    private static RectTransform? _hud;
    private static TMP_Text? _label;

    public override void OnInitializeMelon() => MenuPage.Register();

    public override void OnUpdate()
    {
        var panel = Run.Hud?.Find("RunProgress_Panel");
        if (panel == null) return;
        // The HUD is compared by reference, so any new HUD object triggers a fresh clone and a new
        // base size, and the earlier label is left where it was.
        if (_hud != Run.Hud)
        {
            _hud = Run.Hud;
            var timer = panel.GetComponentInChildren<TMP_Text>(true)!;
            CurrentBaseSize = timer.fontSize;
            MenuPage.SaveBaseSize(CurrentBaseSize);
            MenuPage.SaveMarkers(Run.Objectives);
            _label = StyleLabel(Object.Instantiate(timer.gameObject, panel.Find("Progress_Slider"), false));
        }
        var seconds = (int)Run.MissionTime;
        _label!.text = $"{seconds / 60}:{seconds % 60:00}";
        _label.gameObject.SetActive(Enabled.Value);
        ApplySizeTo(_label);
        PlaceLabel(_label, _hud);
    }

    public static RectTransform? LiveLabel() => _label?.rectTransform;

    internal static TMP_Text StyleLabel(GameObject go)
    {
        go.name = "MissionTimer";
        return go.transform.GetComponent<TMP_Text>()!;
    }

    internal static Image AddIcon(TMP_Text label, Sprite sprite)
    {
        var icon = new GameObject("Icon").AddComponent<Image>();
        icon.transform.SetParent(label.transform, false);
        icon.sprite = sprite;
        return icon;
    }

    /// <summary>
    /// The size scales the game's own font size, so a base of 30 and a Size of 1.5 give a font size
    /// of 45.
    /// </summary>
    internal static void ApplySizeTo(TMP_Text label) => label.fontSize = CurrentBaseSize * Size.Value;

    internal static void PlaceIcon(TMP_Text label, Image? icon)
    {
        if (icon != null) icon.rectTransform.anchoredPosition = new(-label.fontSize, 0f);
    }

    /// <summary>
    /// When WindowBottom is null, the comparison is false and OffsetY is used. With FollowPanels
    /// on, a window bottom below OffsetY replaces it, so -30 against an OffsetY of 0 gives a y of
    /// -30.
    /// </summary>
    internal static void PlaceLabel(TMP_Text label, RectTransform? area) =>
        label.rectTransform.anchoredPosition = new(OffsetX.Value, FollowPanels.Value && Run.WindowBottom < OffsetY.Value ? Run.WindowBottom.Value : OffsetY.Value);
}
