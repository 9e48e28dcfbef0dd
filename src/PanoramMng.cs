using UnityEngine;

/// <summary>
/// Chooses which Panorama LayerMng shows, persisted as the SelectedBackground setting.
/// </summary>
public class PanoramMng : MonoBehaviour
{

    static PanoramMng _instance;

    public LayerMng _layerMng;

    public Panorama[] _panorams;

    // Use this for initialization
    void Start()
    {
        int type = SettingsMng.instance().getInt(IntValue.SelectedBackground);
        // The stored index must be below _panorams.Length.
        _layerMng.SetPanoram(_panorams[type]);
    }

    /// <summary>
    /// Wraps around: with 3 panoramas, 2 becomes 0. Saves the index before applying it and returns
    /// it.
    /// </summary>
    public int SetNextPanoram()
    {
        int type = SettingsMng.instance().getInt(IntValue.SelectedBackground);
        type++;
        if (type > _panorams.Length - 1)
        {
            type = 0;
        }

        SettingsMng.instance().setInt(IntValue.SelectedBackground, type);

        _layerMng.SetPanoram(_panorams[type]);

        return type;
    }
}
