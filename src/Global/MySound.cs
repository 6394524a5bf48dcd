/// <summary>
/// The sound effects player.
/// </summary>
public static class MySound
{
    public static float volume = 1f;
}
