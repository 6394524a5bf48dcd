using System;

namespace Survival.Incendent
{
    /// <summary> An action of the player, where and when it happened </summary>
    public abstract class AtomicAction
    {
        public Coordinate Position { get; set; }
        public DateTime Time { get; set; }
    }

    /// <summary> The player spent a currency </summary>
    public class AtomicSpend : AtomicAction
    {
        public ActionEntityWhereFrom From { get; set; }
        public ActionEntityWhatCurrency What { get; set; }
    }

    /// <summary> The player left the island </summary>
    public class AtomicExit : AtomicAction
    {
    }

    public class Coordinate
    {
        public float X { get; set; }
        public float Z { get; set; }
    }
}
