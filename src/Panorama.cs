/*
 * Groups a panorama's layer settings and lighting values, and on start links each LayerParametrs
 * back here for Layer.UpdateShader.
 */
using UnityEngine;

public class Panorama : MonoBehaviour {
    
    public Color fog_Color;

    public LayerParametrs[] parametrs;
    
    public float d_fog = 0.1f;
    public float d_light = 0.1f;

    public float min_light = 0.2f;

    void Start()
    {
        foreach (var item in parametrs)
        {
            item.parent = this;
        }
    }
}
