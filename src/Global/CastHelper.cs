/// <summary>
/// Tries an is-cast to T, giving the cast value and true, or default and false.
/// </summary>
public static class CastHelper
{
    public static bool Cast<T>(object obj, out T result)
    {
        if (obj is T cast)
        {
            result = cast;
            return true;
        }
        result = default(T);
        return false;
    }
}
