/*
 * Turns the assigned sun shafts effect off while this object's trigger overlaps an object tagged
 * TagThatDisables, "Water" by default, and back on when it exits.
 */
using UnityEngine;

public class DisableEffectUnderWater : MonoBehaviour
{
    public UnityStandardAssets.ImageEffects.SunShafts _SunShaftsEffect;
    public string TagThatDisables = "Water";

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == TagThatDisables)
        {
            _SunShaftsEffect.enabled = false;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == TagThatDisables)
        {
            _SunShaftsEffect.enabled = true;
        }
    }
}
