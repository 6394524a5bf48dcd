using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Writes the current save slot and puts the player on the bed.
/// </summary>
public class SaveManager : MonoBehaviour
{
    public Transform bedPosition;

    public void SetPlayerOnBedPosition()
    {
        SceneIsland.instance.player.position = bedPosition.position;
    }

    public void SaveGame(Action afterSave, bool inBackground)
    {
        // This save is small enough to be written at once, in the background or not.
        SaveData data = new SaveData
        {
            position = SceneIsland.instance.player.position,
            golds = Balance.golds,
            crystalEggs = Balance.crystalEggs,
            noAds = Balance.noAds,
            slots = MyPlayer.instance.slots.ToArray(),
        };
        string path = Path.Combine(Application.persistentDataPath, "Save" + SaveController.CurrentSlot + ".json");
        File.WriteAllText(path, JsonUtility.ToJson(data));
        afterSave();
    }
}

[Serializable]
public class SaveData
{
    public Vector3 position;
    public int golds;
    public int crystalEggs;
    public bool noAds;
    public InventorySlot[] slots;
}
