using UnityEngine;

/// <summary>
/// The quest scene's objects.
/// </summary>
public class SceneQuest : MonoBehaviour
{
    public static SceneQuest Instance;

    public Transform MenuQuest;

    void Awake()
    {
        Instance = this;
    }
}
