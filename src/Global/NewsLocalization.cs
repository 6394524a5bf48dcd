using System.Collections.Generic;

/// <summary>
/// The news texts read in the current language.
/// </summary>
public static class NewsLocalization
{
    static readonly Dictionary<string, string> cache = new Dictionary<string, string>();

    public static void Clear()
    {
        cache.Clear();
    }
}
