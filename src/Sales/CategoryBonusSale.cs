using System;

namespace Survival.Interface.Game.Sales
{
    /// <summary>
    /// A sale that gives more of what the packs of some categories hold.
    /// </summary>
    public class CategoryBonusSale : Sale
    {
        public CategoryBonusSaleParams[] CategoriesSale;
    }

    [Serializable]
    public class CategoryBonusSaleParams
    {
        public ShopCategory SaleCategory;
        public float SaleQuantityCoef;
    }
}
