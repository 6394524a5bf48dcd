/*
 * Looks up shop templates by name, by an item they grant, or by type and category, each search
 * running over the whole list.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The shop's templates as read from Resources/Data/Shop.json.
/// </summary>
[Serializable]
public class ShopTemplates
{
    public List<ShopTemplate> templates;

    public ShopTemplate GetTemplate(string name)
    {
        return templates.Find(t => t.name == name);
    }

    public ShopTemplate GetTemplateWithItem(string itemName)
    {
        // Templates with no items array are skipped, and the first template granting the item
        // wins.
        return templates.Find(t => t.items != null && Array.Exists(t.items, i => i.name == itemName));
    }

    public List<ShopTemplate> GetTemplatesType(ShopItemType type)
    {
        return templates.FindAll(t => t.type == type);
    }

    public List<ShopTemplate> GetTemplatesType(ShopItemType type, ShopCategory category)
    {
        return templates.FindAll(t => t.type == type && t.Category == category);
    }
}
