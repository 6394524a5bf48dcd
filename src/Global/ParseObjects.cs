using UnityEngine;

/// <summary>
/// The game's data, read from Resources/Data. The shop is parsed on its first use and again on
/// the first use after ClearShop.
/// </summary>
public class ParseObjects
{
    public static readonly ParseObjects instance = new ParseObjects();

    ShopTemplates _shop;
    ItemTemplates _items;

    public ShopTemplates shop
    {
        get
        {
            if (_shop == null)
                _shop = JsonUtility.FromJson<ShopTemplates>(Resources.Load<TextAsset>("Data/Shop").text);
            return _shop;
        }
    }

    public ItemTemplates items
    {
        get
        {
            if (_items == null)
                _items = JsonUtility.FromJson<ItemTemplates>(Resources.Load<TextAsset>("Data/Items").text);
            return _items;
        }
    }

    public void ClearShop()
    {
        _shop = null;
    }
}
