/*
 * Serializable shapes of shop entries and their rewards, filled from JSON: each template has a
 * type, a category, a cost and arrays of the items, money and pets it grants.
 */
using System;

public enum ShopItemType { ITEM, GOLD, EGG }

public enum ShopCategory { Resources, Instruments, Weapons, Clothes, Buildings, GOLD, CRYSTAL_EGG }

public enum Currency { GOLD, CRYSTAL_EGG, REAL, ADS }

[Serializable]
public class ShopTemplateActionsItems
{
    public string name;
    public int amount;
}

[Serializable]
public class ShopTemplateActionsMoney
{
    public string name;
    public Currency currency;
    public int amount;
    public bool bonus;

    public ShopTemplateActionsMoney()
    {
    }

    public ShopTemplateActionsMoney(string name, Currency currency, int amount, bool bonus)
    {
        this.name = name;
        this.currency = currency;
        this.amount = amount;
        this.bonus = bonus;
    }
}

[Serializable]
public class ShopTemplateActionsPet
{
    public string name;
}

/// <summary>
/// One thing the shop sells: items for gold, or a gold or egg pack for real money.
/// </summary>
[Serializable]
public class ShopTemplate
{
    public string name;
    public ShopItemType type;
    /// <summary>
    /// Unlike its neighbours this field is capitalized, and JsonUtility fills it only from a JSON
    /// key spelled the same way.
    /// </summary>
    public ShopCategory Category;
    public int cost;
    public ShopTemplateActionsItems[] items;
    public ShopTemplateActionsMoney[] money;
    public ShopTemplateActionsPet[] pet;
    public bool isNoAds;
}
