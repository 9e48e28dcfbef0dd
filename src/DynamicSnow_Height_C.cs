using UnityEngine;


public class DynamicSnow_Height_C : MonoBehaviour 
{
    GameObject uniStormSystem;
    public UniStormWeatherSystem_C uniStormSystemScript;
    public float snowAmount;

    void Start()
    {
        //global shader property for tracking edge/height of scene
        if (transform.position.y > 375)
        { 
            Shader.SetGlobalFloat ("_LayerStrength", 0.6f);
        }
    }

    void Update() 
    {
    }
}
