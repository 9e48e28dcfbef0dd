/*
 * Feeds a Panorama's first three layer settings into three Layer components and passes shader and
 * slide updates on to every layer.
 */
using UnityEngine;

public class LayerMng : MonoBehaviour
{

    public Panorama _panoram;

    public Layer[] _layers;

    ShaderParam _param;

    float _pos;

    // Use this for initialization
    void Start()
    {

        // Default parameters start at full light, so layers are lit before any caller sets them.
        _param = new ShaderParam();
        SetPanoram(_panoram);
        SetPosition(0);
        
    }

    public void SetPanoram(Panorama panoram)
    {
        _panoram = panoram;
        // Both _layers and parametrs need at least three entries; the stored shader values and
        // position are then reapplied to the new layers.
        _layers[0].SetParametrs(_panoram.parametrs[0]);
        _layers[1].SetParametrs(_panoram.parametrs[1]);
        _layers[2].SetParametrs(_panoram.parametrs[2]);

        SetShaderParam(_param);
        SetPosition(_pos);
    }



    public void SetShaderParam(ShaderParam p)
    {
        _param = p;

        foreach (var item in _layers)
        {
            item.UpdateShader(p);
        }
    }

    public void SetPosition(float pos)
    {

        _pos = pos;
        foreach (var item in _layers)
        {
            item.UpdatePos(pos);
        }
    }
}
