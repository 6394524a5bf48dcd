/// <summary>
/// The music player.
/// </summary>
public static class MyMusic
{
    public static float volume = 1f;
}
