using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The root of a background prefab: its name in the settings and the parts BackgroundController
/// drives.
/// </summary>
public class ParallaxBackground : MonoBehaviour
{
    public string Name;
    public List<ParallaxLayer> Layers;
    public List<BackgroundSkyLayer> SkyLayers;
    public List<PrecipirationController> PrecipirationControllers;
    public ParallaxLayer CloudAttachedLayer;
}
