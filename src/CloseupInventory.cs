using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inventory shown in close-ups: slot i holds the bag's i-th item, and a click uses that item.
/// </summary>
public class CloseupInventory : Singleton<CloseupInventory>
{
    public Button[] slots;
    public event Action<GameObj> ButtonClickEvent;

    private void Awake()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            int index = i;
            slots[i].onClick.AddListener(() => SlotClick(index));
        }
    }

    public void SlotClick(int index)
    {
        List<GameObj> belongings = Singleton<Player>.Instance.bag.Belongings;
        if (index < belongings.Count && ButtonClickEvent != null)
            ButtonClickEvent(belongings[index]);
    }
}
