/*
 * Adds a 2-pixel-wide coloured Image line under a progress area, offset horizontally by a
 * fractional progress value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MissionTimer;

internal static class ObjectiveMarkers
{
    internal static GameObject CreateLine(RectTransform area, float progress, Color color, float height, int index)
    {
        var line = new GameObject("ObjectiveLine" + index).AddComponent<Image>();
        line.color = color;
        var rect = line.rectTransform;
        rect.SetParent(area, false);
        rect.sizeDelta = new(2f, height);
        // The offset is width times progress, so 400 wide at 0.25 puts it 100 from its anchor.
        rect.anchoredPosition = new(area.rect.width * progress, 0f);
        return line.gameObject;
    }
}
