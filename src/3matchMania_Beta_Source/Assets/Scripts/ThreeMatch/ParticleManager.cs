using UnityEngine;

// A pooled particle effect in one of the six colours (one child ParticleSystem a colour).
public class ParticleManager : MonoBehaviour
{
    public ParticleSystem[] m_Particles;

    public void Play(Vector3 pos, int color, float z = 0f)
    {
        transform.position = new Vector3(pos.x, pos.y, z);
        for (int i = 0; i < m_Particles.Length; i++)
        {
            bool on = i == color || m_Particles.Length == 1;
            m_Particles[i].gameObject.SetActive(on);
            if (on)
            {
                m_Particles[i].Play();
            }
        }
    }

    public void Restore()
    {
        for (int i = 0; i < m_Particles.Length; i++)
        {
            m_Particles[i].Stop();
        }
        ObjectPool.Instance.Restore(gameObject);
    }
}
