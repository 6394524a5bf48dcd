/// <summary>
/// The market this build is made for.
/// </summary>
public static class BuildSettings
{
    public enum MarketType { GooglePlay, FDroid }

    public static MarketType Market = MarketType.GooglePlay;
}
