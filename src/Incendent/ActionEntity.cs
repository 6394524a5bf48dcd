namespace Survival.Incendent
{
    /// <summary> Where an action took place </summary>
    public abstract class ActionEntityWhereFrom
    {
        public string Name { get; set; }
    }

    public class ActionEntityWhereFromShop : ActionEntityWhereFrom
    {
    }

    public class ActionEntityWhereFromOffer : ActionEntityWhereFrom
    {
    }

    /// <summary> How much of a currency an action took </summary>
    public class ActionEntityWhatCurrency
    {
        public string Name { get; set; }
        public Currency Subtype { get; set; }
        public int Amount { get; set; }
    }
}
