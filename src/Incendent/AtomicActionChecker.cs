using System.Collections.Generic;

namespace Survival.Incendent
{
    /// <summary>
    /// The log of the player's actions.
    /// </summary>
    public static class AtomicActionChecker
    {
        public static readonly List<AtomicAction> Actions = new List<AtomicAction>();

        public static void AddAction(AtomicAction action)
        {
            Actions.Add(action);
        }
    }
}
