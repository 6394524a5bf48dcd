/*
 * An item's name serves as its localization key and as its icon's path under Resources/Icons.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemTemplate
{
    public string itemName;

    public string GetNameLocalization()
    {
        return Localization.GetText(itemName);
    }

    public Sprite GetIcon()
    {
        return Resources.Load<Sprite>("Icons/" + itemName);
    }
}
