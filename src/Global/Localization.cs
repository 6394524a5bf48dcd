using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary> The languages; each flag sprite is named after one </summary>
public enum Language { English, Russian }

/// <summary>
/// The game's texts in the current language, read from Resources/Localization as key=text lines.
/// </summary>
public class Localization
{
    public static readonly Localization instance = new Localization();

    public Language Lang;

    Dictionary<string, string> texts = new Dictionary<string, string>();

    Localization()
    {
        SetLanguage(Language.English.ToString(), false);
    }

    public static string GetText(string key)
    {
        return instance.texts.TryGetValue(key, out string text) ? text : key;
    }

    public void SetLanguage(string name, bool raiseEvent)
    {
        Lang = (Language)Enum.Parse(typeof(Language), name);
        texts.Clear();
        foreach (string line in Resources.Load<TextAsset>("Localization/" + name).text.Split('\n'))
        {
            int separator = line.IndexOf('=');
            if (separator > 0)
                texts[line.Substring(0, separator)] = line.Substring(separator + 1).TrimEnd('\r');
        }
        if (raiseEvent)
            Events.instance.Raise(new EventSetLang());
    }
}
