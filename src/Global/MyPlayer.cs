/*
 * Tracks the player's inventory of up to twelve stacks of at most fifty each and a list of pet
 * names, with a check for room before items are added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's inventory: SlotCount slots, each holding up to StackSize of one item, and the
/// player's pets.
/// </summary>
public class MyPlayer : MonoBehaviour
{
    public const int SlotCount = 12;
    public const int StackSize = 50;

    public static MyPlayer instance;

    public List<InventorySlot> slots = new List<InventorySlot>();
    public List<string> pets = new List<string>();

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Room is 50 per empty slot plus what stacks of that name can still take: with ten slots used
    /// and one Wood stack at 30, room is 2 × 50 + 20 = 120.
    /// </summary>
    public bool CheckAddItem(string name, int amount)
    {
        int free = (SlotCount - slots.Count) * StackSize;
        foreach (InventorySlot slot in slots)
        {
            if (slot.name == name)
                free += StackSize - slot.count;
        }
        return amount <= free;
    }

    public void AddItem(string name, int amount)
    {
        foreach (InventorySlot slot in slots)
        {
            if (slot.name != name)
                continue;
            int put = Math.Min(amount, StackSize - slot.count);
            slot.count += put;
            amount -= put;
        }
        // Existing stacks of the name fill first, then new slots; whatever is left once all twelve
        // slots are taken is not stored, and CheckAddItem returns true exactly when nothing would
        // be left.
        while (amount > 0 && slots.Count < SlotCount)
        {
            int put = Math.Min(amount, StackSize);
            slots.Add(new InventorySlot { name = name, count = put });
            amount -= put;
        }
    }

    public void AddPet(string name)
    {
        pets.Add(name);
    }
}

[Serializable]
public class InventorySlot
{
    public string name;
    public int count;
}
