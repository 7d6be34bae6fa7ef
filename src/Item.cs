using UnityEngine;

/// <summary>
/// An entry of the item database. itemStatus uses the codes listed in GameController.
/// </summary>
[System.Serializable]
public class Item
{
    public string itemName;
    public int itemStatus;
    public Sprite itemImageSmall;
}
