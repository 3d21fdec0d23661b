/*
 * Extension methods that add MelonLoader preference entries, or every visible entry of a category,
 * to a menu page. Each entry is labeled with its display name unless a label is given.
 */
using System;
using MelonLoader;

namespace BrigadeModMenu;

public static class ModMenuCompat
{
    public static Page Entry(this Page page, MelonPreferences_Entry entry, Func<string>? label = null)
    {
        if (entry == null) return page;
        return page.Entry(entry.Raw, label ?? (() => entry.DisplayName));
    }

    public static Page Category(this Page page, MelonPreferences_Category category)
    {
        if (category == null) return page;
        // The category is hidden by its identifier before its non-null, non-hidden entries are
        // copied onto this page.
        Menu.HideCategory(category.Identifier);
        foreach (var e in category.Entries)
            if (e != null && !e.IsHidden)
                page.Entry(e.Raw, () => e.DisplayName);
        return page;
    }
}
