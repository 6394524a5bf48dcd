/// <summary>
/// The player's settings.
/// </summary>
public static class MyGameManager
{
    /// <summary>
    /// Ranges for camera sensitivity, 10 to 60, and camera distance, 10 to 30; the defaults 35 and
    /// 20 below fall within them.
    /// </summary>
    public const int MinCameraSesitivity = 10;
    public const int MaxCameraSesitivity = 60;
    public const int MinCameraDistance = 10;
    public const int MaxCameraDistance = 30;

    public static float musicVolume = 1f;
    public static float soundVolume = 1f;
    public static int cameraSesitivity = 35;
    public static bool fog = true;
    public static bool autoTarget = true;
    public static bool autoDistance = true;
    public static int cameraDistance = 20;
    public static int qualityLevel = 1;
}
