// Stand-in for the game: a run's clock, objectives and HUD, laid out as the game does.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Run
{
    public static RectTransform? Hud;
    public static float MissionTime;
    public static float? WindowBottom;
    public static float[] Objectives = { 0.25f, 0.6f };

    public static void Start()
    {
        Hud = new GameObject("HUD").transform;
        var panel = Add("RunProgress_Panel", Hud);
        Add("Timer", panel).gameObject.AddComponent<TextMeshProUGUI>().fontSize = 30;
        Add("Clock", panel).gameObject.AddComponent<Image>().sprite = new() { name = "ui_stat_icon_time" };
        var area = Add("Fill Area", Add("Progress_Slider", panel));
        area.sizeDelta = new(400, 12);
        Add("Fill", area).gameObject.AddComponent<Image>().color = new(0.3f, 0.8f, 0.4f, 1);
    }

    private static RectTransform Add(string name, Transform parent)
    {
        var t = new GameObject(name).transform;
        t.SetParent(parent, false);
        return t;
    }
}
