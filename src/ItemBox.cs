using UnityEngine;

/// <summary>
/// A box of the item bar: the name of the item it shows, and whether it is selected.
/// </summary>
public class ItemBox : MonoBehaviour
{
    public string itemName;
    public bool isSelected;
}
