// Stands in for Unity: ParticleSystem, the legacy ParticleEmitter and Particle (state only, nothing is drawn).
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        [SerializeField] Gradient m_ColorOverLifetime;
        public bool isPlaying { get; private set; } = true;
        public int maxParticles { get; set; } = 1000;
        public float emissionRate { get; set; } = 10;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Clear() { }
        public ColorOverLifetimeModule colorOverLifetime => new ColorOverLifetimeModule { ps = this };

        public struct ColorOverLifetimeModule
        {
            internal ParticleSystem ps;
            public MinMaxGradient color { get => new MinMaxGradient(ps.m_ColorOverLifetime); set => ps.m_ColorOverLifetime = value.gradient; }
        }

        public struct MinMaxGradient
        {
            internal Gradient gradient;
            public MinMaxGradient(Gradient gradient) { this.gradient = gradient; }
        }
    }

    public class ParticleEmitter : Component
    {
        public float maxEmission { get; set; }
        public Particle[] particles { get; set; } = new Particle[0];
    }

    public struct Particle
    {
        public Vector3 position { get; set; }
        public Color color { get; set; }
    }
}
