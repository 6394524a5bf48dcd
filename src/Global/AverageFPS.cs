using UnityEngine;

/// <summary>
/// Keeps the camera's settings that bear on the frame rate.
/// </summary>
public class AverageFPS : MonoBehaviour
{
    public void SetCameraDistance(int distance)
    {
        MyGameManager.cameraDistance = distance;
    }
}
