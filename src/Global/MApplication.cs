/// <summary>
/// The application's state.
/// </summary>
public static class MApplication
{
    public static bool fullMenu;
}
