/*
 * Lighting values passed to Layer.UpdateShader: gray feeds _ColorPower and light feeds the _Light
 * term.
 */
using UnityEngine;

public class ShaderParam {
    public float fog;
    public float gray;
    public float light = 1;
}
