/*
 * Keeps a registry of movable HUD elements and edits one of them at a time. Open clones the live
 * HUD as a reference copy, builds the chosen element's preview beside that copy, and places it.
 * Drag and ResetElement then change that element's stored offset and place the preview again. The
 * copy also answers path and sprite lookups.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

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
    private static RectTransform? _hudCopy, _preview;
    private static HudElement? _open;

    public static void Register(HudElement element) => Elements.Add(element);

    public static void RecordSprites(string[] names) => SpriteNames.UnionWith(names);

    public static void Measure(string key, float[] values) => Measures[key] = values;

    public static float[]? Measured(string key) => Measures.GetValueOrDefault(key);

    public static RectTransform? Recorded(string path) => _hudCopy?.Find(path) as RectTransform;

    /// <summary>
    /// Returns null until Open has made the copy. It also returns null for any name never passed to
    /// RecordSprites, even if an image in the copy uses that name.
    /// </summary>
    public static Sprite? Sprite(string name) =>
        _hudCopy?.GetComponentsInChildren<Image>().Find(i => SpriteNames.Contains(name) && i.sprite?.name == name)?.sprite;

    public static void Open(HudElement element)
    {
        if (Run.Hud == null || !Elements.Contains(element)) return;
        var area = new GameObject("HudEditor").transform;
        _hudCopy = UnityEngine.Object.Instantiate(Run.Hud.gameObject, area, false).transform;
        _preview = (_open = element).Build(area);
        Edit();
    }

    public static void Drag(Vector2 delta) => Edit(e => e.SetOffset(e.GetOffset() + delta));

    public static void ResetElement() => Edit(e => e.Reset());

    private static void Edit(Action<HudElement>? change = null)
    {
        // Edits are dropped while there is no preview, either because Open has not run or because
        // Build returned null. When a preview exists, _open is always set, because Open assigns
        // _open before _preview.
        if (_preview == null) return;
        change?.Invoke(_open!);
        _open!.Place(_preview);
    }
}
