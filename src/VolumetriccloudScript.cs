/*
 * Each frame, recolors every particle of the attached emitter by its depth below Offset, blending
 * highlight to base color, both tinted by the material color that Start caches.
 */
using System;
using UnityEngine;

[Serializable]
public class VolumetriccloudScript : MonoBehaviour {
    public Color CloudColor;
    public Color CloudHighlight;
    public float Offset;
    public float CloudHeight = 60;
    public float particleHeight;
    public Material _m;

    public virtual void Start () {
        _m = gameObject.renderer.material;
    }

    public virtual void Update () {
        Color materialColor = _m.color;

        // The negated test also catches NaN and keeps the divisor at least 0.1.
        if (!(CloudHeight >= 0.1f)) {
            CloudHeight = 0.1f;
        }
        Particle[] pArray = particleEmitter.particles;
        for (int i = 0; i < pArray.Length; i++) {
            float depth = Offset - pArray[i].position.y;
            // For example, Offset 100, y 70 and CloudHeight 60 give 0.5, a halfway blend.
            particleHeight = Mathf.Clamp(depth / CloudHeight, 0, 1);
            pArray[i].color = Color.Lerp(CloudHighlight * materialColor, CloudColor * materialColor, particleHeight);
        }
        particleEmitter.particles = pArray;
    }
}
