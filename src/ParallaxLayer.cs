/*
 * Shifts a UI image sideways by a parallax factor from the local position recorded in Awake, and
 * reads shader values from the material passed to SetMaterial.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParallaxLayer : MonoBehaviour
{
    public float ParallaxFactor;
    // cached components
    private Image _layerImage;
    private Material spriteMaterial;
    public Vector3 _startPosition;

    protected Image Image => _layerImage ?? (_layerImage = GetComponent<Image>());

    protected void Awake() { _startPosition = transform.localPosition; }

    public void SetMaterial(Material material)
    {
        spriteMaterial = material;
        Image.material = material;
    }

    public void MoveLayer(float delta)
    {
        Vector3 modifLayerPos = transform.localPosition;
        // A positive delta moves the layer left; for example, start x 10, delta 2 and factor 0.5
        // give x 9.
        modifLayerPos.x = _startPosition.x - delta * ParallaxFactor;
        transform.localPosition = modifLayerPos;
    }

    /// <summary>
    /// spriteMaterial is set only by SetMaterial, so that call must come before this one.
    /// </summary>
    public float GetColorPower()
    {
        return spriteMaterial.GetFloat("_ColorPower");
    }

    public float GetLightPower()
    {
        return spriteMaterial.GetFloat("_Light");
    }
}
