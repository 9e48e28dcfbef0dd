/*
 * Inspector data for one layer, read by Layer; parent is filled in by Panorama.Start, and x, h and
 * dx are in view heights.
 */
using UnityEngine;

public class LayerParametrs : MonoBehaviour {

    public int level;

    public float x, y;

    public float h = 0.1f;
    public float dx = 0.01f;

    public Panorama parent;

    public Texture2D texture;
    public Texture2D texture_gray;
    
    public Allign allign;

}
