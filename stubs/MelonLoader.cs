// Stand-in for MelonLoader: the mod base class and preferences kept in memory.
using System.Collections.Generic;

namespace MelonLoader;

public abstract class MelonMod
{
    public virtual void OnInitializeMelon() { }
    public virtual void OnUpdate() { }
}

public static class MelonPreferences
{
    /// <summary>
    /// This stub always makes a new category, unlike MelonLoader, which returns the existing
    /// category for a known identifier.
    /// </summary>
    public static MelonPreferences_Category CreateCategory(string identifier) => new() { Identifier = identifier };
}

public class MelonPreferences_Category
{
    public string Identifier = "";
    public List<MelonPreferences_Entry> Entries = new();

    public MelonPreferences_Entry<T> CreateEntry<T>(string identifier, T default_value, bool is_hidden = false)
    {
        var entry = new MelonPreferences_Entry<T> { DisplayName = identifier, IsHidden = is_hidden, Value = default_value };
        Entries.Add(entry);
        return entry;
    }
}

public class MelonPreferences_Entry
{
    public string DisplayName = "";
    public bool IsHidden;
    public MelonPreferences_Entry Raw => this;
}

public class MelonPreferences_Entry<T> : MelonPreferences_Entry { public T Value = default!; }
