/// <summary>
/// The player's currencies.
/// </summary>
public static class Balance
{
    public static int golds;
    public static int crystalEggs;
    public static bool noAds;
}
