using System;
using System.Collections.Generic;

/// <summary>
/// The save slots and the cloud saves they are linked to. A slot with no cloud file name is not
/// linked.
/// </summary>
public static class SaveController
{
    public static int CurrentSlot;

    static readonly Dictionary<int, string> cloudFileNames = new Dictionary<int, string>();

    public static string GetCloudFileName(int slot)
    {
        return cloudFileNames.TryGetValue(slot, out string fileName) ? fileName : string.Empty;
    }

    public static void SetCloudFileName(int slot, string fileName)
    {
        cloudFileNames[slot] = fileName;
    }

    public static void SelectSlotToSave(Action<string> onSelected)
    {
        CloudSavePicker.Show(CurrentSlot, onSelected);
    }
}
