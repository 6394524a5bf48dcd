// Stand-in for the cloud save service's picker, which these machines lack: the player chooses a new cloud save for the slot.
using System;
using UnityEngine;

public static class CloudSavePicker
{
    public static void Show(int slot, Action<string> onSelected)
    {
        Debug.Log("Cloud: new save for slot " + slot);
        onSelected("Slot" + slot);
    }
}
