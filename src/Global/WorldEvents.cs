/*
 * Static events for bought offers, finished item purchases and camera sensitivity changes; each
 * method invokes its event and does nothing when no handler is attached.
 */
using System;

/// <summary>
/// Notifications for the whole game.
/// </summary>
public static class WorldEvents
{
    public static event Action OfferBought;
    public static event Action BuyItemEnded;
    public static event Action<int> CameraSesitivityChanged;

    public static void EventOfferBuy()
    {
        OfferBought?.Invoke();
    }

    public static void BuyItemEnd()
    {
        BuyItemEnded?.Invoke();
    }

    public static void SetCameraSesitivity(int sensitivity)
    {
        CameraSesitivityChanged?.Invoke(sensitivity);
    }
}
