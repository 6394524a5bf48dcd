using UnityEngine;

/// <summary>
/// The tutorial scene's objects.
/// </summary>
public class SceneTutorial : MonoBehaviour
{
    public static SceneTutorial instance;

    public Transform tutorialController;

    void Awake()
    {
        instance = this;
    }
}
