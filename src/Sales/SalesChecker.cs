namespace Survival.Interface.Game.Sales
{
    /// <summary>
    /// The shop's sales: the one running now and the prices it gives.
    /// </summary>
    public class SalesChecker
    {
        public static readonly SalesChecker Instance = new SalesChecker();

        public CurrentSale CurrentSale = new CurrentSale();

        public void GetCurrentCostAmount(ShopTemplate template, out int cost, out int count)
        {
            // count is what a sale adds to each item; no sale of this game adds any.
            cost = template.cost;
            count = 0;
        }
    }
}
