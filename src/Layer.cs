/*
 * Sizes and places one panorama layer quad from its LayerParametrs, in a view 7.6 units tall, and
 * sets its shader light.
 */
using UnityEngine;

public class Layer : MonoBehaviour
{
    float screenH = 7.6f;
    float _ratio = 1;

    LayerParametrs _param = null;

    public void SetParametrs(LayerParametrs param)
    {
        _param = param;
        renderer.material.mainTexture = _param.texture;
        renderer.material.SetTexture("_GrayTex", _param.texture_gray);
        
        
        _ratio = 1.0f * _param.texture.width / _param.texture.height;

        float h = Mathf.Clamp(_param.h, 0.01f, 1);
        // Height is h of the view, clamped to 0.01 to 1, and width follows the texture aspect; h
        // 0.5 on a 2:1 texture gives 3.8 by 7.6.
        transform.localScale = new Vector3(_ratio * h * screenH, h * screenH, 1);


    }

    public void UpdatePos(float pos)
    {
        if (_param != null)
        {
            float dx = 0;
            if (_param.allign != Allign.Center)
            {
                float viewW = screenH * Screen.width / Screen.height;
                if (_param.allign == Allign.Left)
                {
                    // Shifts a layer wider than the view so their left edges meet; a width of 15.2
                    // on a 13.5-wide view gives dx 0.85.
                    dx = (_ratio * _param.h * screenH - viewW) / 2;

                }
                if (_param.allign == Allign.Right)
                {
                    dx = -(_ratio * _param.h * screenH - viewW) / 2;
                }
            }
            pos = Mathf.Clamp(pos, 0, 1);
            // The y term lowers shorter layers so their bottoms line up (h 0.5 gives -1.9), and
            // pos adds up to dx view heights of slide.
            transform.position = new Vector3(_param.x * screenH + dx + pos * _param.dx * screenH, _param.y + screenH * (_param.h - 1) / 2, transform.position.z);
        }

    }
    public void UpdateShader(ShaderParam p)
    {
        if (p != null && _param != null && _param.parent != null)
        {
            renderer.material.SetFloat("_ColorPower", p.gray);
            // With min_light 0.2, light 0.5, d_light 0.1 and level 2, this gives 0.2 + 0.4 - 0.2 =
            // 0.4, so deeper levels are darker.
            renderer.material.SetFloat("_Light", _param.parent.min_light + (1 - _param.parent.min_light) * p.light - _param.parent.d_light * _param.level);
        }
    }
}
