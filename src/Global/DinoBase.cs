using System.Collections.Generic;

/// <summary>
/// The dinosaurs' descriptions read in the current language.
/// </summary>
public static class DinoBase
{
    static readonly Dictionary<string, string> cache = new Dictionary<string, string>();

    public static void Clear()
    {
        cache.Clear();
    }
}
