// Stands in for Unity: ParticleSystem, the legacy ParticleEmitter and Particle (state only, nothing is drawn).
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; } = true;
        public int maxParticles { get; set; } = 1000;
        public float emissionRate { get; set; } = 10;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Clear() { }
        public ColorOverLifetimeModule colorOverLifetime => new ColorOverLifetimeModule();

        public struct ColorOverLifetimeModule
        {
            public MinMaxGradient color { set { } }
        }

        public struct MinMaxGradient
        {
            public MinMaxGradient(Gradient gradient) { }
        }
    }

    public class ParticleEmitter : Component
    {
        public float maxEmission { get; set; }
        /// <summary>
        /// This stays empty unless it is assigned, unlike Unity's legacy emitter, which reports its
        /// live particles.
        /// </summary>
        public Particle[] particles { get; set; } = new Particle[0];
    }

    public struct Particle
    {
        public Vector3 position { get; set; }
        public Color color { get; set; }
    }
}
