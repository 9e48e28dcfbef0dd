using UnityEngine;

/// <summary>
/// Moves its layer's texture at _speed and blends the layer by _blend (both set by HeatMng).
/// </summary>
public class AnimationChange : MonoBehaviour
{
    public float _speed;
    public float _blend;

    private Material _material;
    private Vector2 _offset;

    private void Start()
    {
        _material = GetComponent<Renderer>().material;
    }

    private void Update()
    {
        _offset.y += _speed * Time.deltaTime;
        _material.SetTextureOffset("_MainTex", _offset);
        _material.SetFloat("_Blend", _blend);
    }
}
