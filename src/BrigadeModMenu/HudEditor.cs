using System;
using System.Collections.Generic;
using UnityEngine;

namespace BrigadeModMenu;

public class HudElement
{
    public string Name = "";
    public Func<RectTransform, RectTransform?> Build = null!;
    public Action<RectTransform> Place = null!;
    public Func<RectTransform?> Live = null!;
    public Func<Vector2> GetOffset = null!;
    public Action<Vector2> SetOffset = null!;
    public Func<float> GetSize = null!;
    public Action<float> SetSize = null!;
    public Action Reset = null!;
}

public static class HudEditor
{
    private static readonly List<HudElement> Elements = new();
    private static readonly HashSet<string> SpriteNames = new();
    private static readonly Dictionary<string, float[]> Measures = new();
    private static RectTransform? _hudCopy;

    public static void Register(HudElement element) => Elements.Add(element);

    public static void RecordSprites(string[] names) => SpriteNames.UnionWith(names);

    public static void Measure(string key, float[] values) => Measures[key] = values;

    public static float[]? Measured(string key) => Measures.GetValueOrDefault(key);

    public static RectTransform? Recorded(string path) => _hudCopy?.Find(path) as RectTransform;

    public static Sprite? Sprite(string name) => null;

    public static void Open(HudElement element)
    {
        if (Run.Hud == null || !Elements.Contains(element)) return;
        var area = new GameObject("HudEditor").transform;
        _hudCopy = UnityEngine.Object.Instantiate(Run.Hud.gameObject, area, false).transform;
        var preview = element.Build(area);
        if (preview != null) element.Place(preview);
    }
}
