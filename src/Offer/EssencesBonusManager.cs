namespace Survival.Interface.Game.Offer
{
    public enum EssenceSourceEnum { shop, offers }

    /// <summary>
    /// The bonuses that the player's essences add to rewards.
    /// </summary>
    public class EssencesBonusManager
    {
        public static readonly EssencesBonusManager Instance = new EssencesBonusManager();

        public (ShopTemplateActionsItems[] items, ShopTemplateActionsMoney[] money, ShopTemplateActionsPet[] pet) CheckForBonus(
            ShopTemplateActionsItems[] items, ShopTemplateActionsMoney[] money, ShopTemplateActionsPet[] pet, EssenceSourceEnum source)
        {
            // No essence of this game gives a bonus, so the rewards come back as they are.
            return (items, money, pet);
        }
    }
}
