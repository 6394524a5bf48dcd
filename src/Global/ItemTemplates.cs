using System;
using System.Collections.Generic;

/// <summary>
/// The item templates as read from Resources/Data/Items.json.
/// </summary>
[Serializable]
public class ItemTemplates
{
    public List<ItemTemplate> items;

    public ItemTemplate GetTemplate(string name)
    {
        return items.Find(t => t.itemName == name);
    }
}
