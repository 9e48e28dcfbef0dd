/*
 * Plays the particle system on this object while the weather card reports lightning and stops it
 * otherwise, calling Play or Stop only when the state changes.
 */
using UnityEngine;

public class LightingController : PrecipirationController
{
    private ParticleSystem _lightingParticleSystem;
    public void Awake()
    {
        _lightingParticleSystem = GetComponent<ParticleSystem>();
    }
    public override void UpdateController(WeatherCard weatherCard)
    {
        if (weatherCard.IsLighting)
        {
            if (!_lightingParticleSystem.isPlaying)
                _lightingParticleSystem.Play();
        }
        else
        {
            if (_lightingParticleSystem.isPlaying)
                _lightingParticleSystem.Stop();
        }
    }
}
