using UnityEngine;

// This script attracts particles emitted from a particle system

[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorLinear : MonoBehaviour
{
    private ParticleSystem ps;

    private ParticleSystem.Particle[] m_Particles;
    public Transform target;
    public float speed = 5f;

    private int numParticlesAlive;
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
    }

    void Update()
    {
        // Sized to maxParticles so GetParticles can return every live particle. It is reallocated
        // each frame.
        m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];
        // GetParticles is allocation free because the method does not exceed the array size.
        numParticlesAlive = ps.GetParticles(m_Particles);

        // Change only the particles that are alive.
        float step = speed * Time.deltaTime;

        for (int i = 0; i < numParticlesAlive; i++)
        {
            m_Particles[i].position = Vector3.LerpUnclamped(m_Particles[i].position, target.position, step);
        }


        // Apply the particle changes to the particle system.
        ps.SetParticles(m_Particles, numParticlesAlive);
    }
}
