/// <summary>
/// The scene "SceneLoader" loads NextScene.
/// </summary>
public static class SceneLoader
{
    public static string NextScene;
}
