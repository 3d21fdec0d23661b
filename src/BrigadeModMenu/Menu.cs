/*
 * Holds the mod menu's pages in one shared list. Each Page is a list of rows added by chained
 * calls. A row is an entry paired with its label function, an array of buttons, or a note's text
 * function.
 */
using System;
using System.Collections.Generic;
using MelonLoader;

namespace BrigadeModMenu;

public static class Menu
{
    public static readonly List<Page> Pages = new();

    public static readonly HashSet<string> HiddenCategories = new();

    public static Page AddPage(string id, string title)
    {
        Pages.Add(new(id, title));
        return Pages[^1];
    }

    public static void HideCategory(string identifier) => HiddenCategories.Add(identifier);
}

public class Page(string id, string title) : List<object>
{
    public string Id => id;
    public string Title => title;

    public Page Entry(MelonPreferences_Entry entry, Func<string> label) => Row((entry, label));
    public Page Buttons(MenuButton[] buttons) => Row(buttons);
    public Page Note(Func<string> text) => Row(text);

    private Page Row(object row)
    {
        Add(row);
        return this;
    }
}

public record MenuButton(string Label, Action OnClick, bool Danger);
