using UnityEngine;

/// <summary>
/// The island scene: the player, the camera's frame rate keeper and the save manager.
/// </summary>
public class SceneIsland : MonoBehaviour
{
    public static SceneIsland instance;

    public Transform player;
    public AverageFPS averageFPS;
    public SaveManager saveManager;

    void Awake()
    {
        instance = this;
    }
}
