/*
 * Shows the panorama whose index is saved in settings; SetNextPanoram steps to the next one, wraps
 * to 0 after the last, saves the index and applies it.
 */
using UnityEngine;

public class PanoramMng : MonoBehaviour
{

    static PanoramMng _instance;

    public LayerMng _layerMng;

    public Panorama[] _panorams;

    // Use this for initialization
    void Start()
    {
        // The saved index must lie within _panorams, or this lookup throws.
        int index = SettingsMng.instance().getInt(IntValue.SelectedBackground);
        _layerMng.SetPanoram(_panorams[index]);
    }

    public int SetNextPanoram()
    {
        int index = SettingsMng.instance().getInt(IntValue.SelectedBackground);
        index++;
        if (index > _panorams.Length - 1)
        {
            index = 0;
        }

        SettingsMng.instance().setInt(IntValue.SelectedBackground, index);

        _layerMng.SetPanoram(_panorams[index]);

        return index;
    }
}
