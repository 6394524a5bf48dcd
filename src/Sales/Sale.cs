namespace Survival.Interface.Game.Sales
{
    /// <summary> A sale of the shop </summary>
    public abstract class Sale
    {
    }

    /// <summary> The sale running now, null when none runs </summary>
    public class CurrentSale
    {
        public Sale ActiveSale;
    }
}
