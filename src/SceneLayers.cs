using UnityEngine;

/// <summary>
/// The room view: a base layer and eleven overlays, drawn in that order.
/// </summary>
public class SceneLayers : MonoBehaviour
{
    public GameObject baseLayer;
    public GameObject overLay1;
    public GameObject overLay2;
    public GameObject overLay3;
    public GameObject overLay4;
    public GameObject overLay5;
    public GameObject overLay6;
    public GameObject overLay7;
    public GameObject overLay8;
    public GameObject overLay9;
    public GameObject overLay10;
    public GameObject overLay11;
}
