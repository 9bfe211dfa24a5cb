/*
 * Keeps the player's items in pickup order; AddItem appends one and can show its name, DeleteItem
 * removes the first matching entry, and ExistItem checks membership.
 */
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class Bag
{
    public List<GameObj> Belongings = new List<GameObj>();
    public Text getItemText;

    public void AddItem(GameObj item, bool show)
    {
        Belongings.Add(item);
        if (show)
            getItemText.text = item.name;
    }

    public void DeleteItem(GameObj item)
    {
        Belongings.Remove(item);
    }

    public bool ExistItem(GameObj item)
    {
        return Belongings.Contains(item);
    }
}
