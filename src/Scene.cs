using UnityEngine;

/// <summary>
/// A view laid over the room, such as the fade mask or the alert; its look is on its object.
/// </summary>
public class Scene : MonoBehaviour
{
}
