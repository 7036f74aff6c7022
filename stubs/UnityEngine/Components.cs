// Stand-in for Unity's built-in components: renderers, Camera, Animation, Animator, ParticleSystem and audio, run headless.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        public Sprite()
        {
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool enabled { get; set; } = true;
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        public static Camera main
        {
            get
            {
                foreach (Component c in Engine.s_Components)
                {
                    Camera cam = c as Camera;
                    if (cam != null && !cam.m_Destroyed && cam.isActiveAndEnabled)
                        return cam;
                }
                return null;
            }
        }
    }

    // no clips here: Play only marks the animation as playing
    public sealed class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }

        public bool Play()
        {
            isPlaying = true;
            return true;
        }

        public bool Play(string animation)
        {
            return Play();
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    // keeps its parameters and plays the animation events a controller would
    public class Animator : Behaviour
    {
        [Serializable]
        private sealed class AnimEvent
        {
            public string Parameter;
            public string Message;
            public float Delay;
        }

        private Dictionary<string, object> m_Params = new Dictionary<string, object>();
        private List<AnimEvent> m_Events = new List<AnimEvent>();
        [NonSerialized] private List<KeyValuePair<double, string>> m_Pending = new List<KeyValuePair<double, string>>();

        public string currentState { get; private set; } = "";

        // when the bool parameter turns true, message is sent to this object after delay seconds
        public void AddEvent(string boolParameter, string message, float delay = 0.5f)
        {
            m_Events.Add(new AnimEvent { Parameter = boolParameter, Message = message, Delay = delay });
        }

        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            m_Params[name] = value;
            if (value && !was)
            {
                foreach (AnimEvent e in m_Events)
                    if (e.Parameter == name)
                        m_Pending.Add(new KeyValuePair<double, string>(Time.s_Time + e.Delay, e.Message));
            }
        }

        public bool GetBool(string name)
        {
            object v;
            return m_Params.TryGetValue(name, out v) && v is bool && (bool)v;
        }

        public void SetTrigger(string name) { m_Params[name] = true; }
        public void ResetTrigger(string name) { m_Params.Remove(name); }
        public void SetInteger(string name, int value) { m_Params[name] = value; }
        public void SetFloat(string name, float value) { m_Params[name] = value; }

        public int GetInteger(string name)
        {
            object v;
            return m_Params.TryGetValue(name, out v) && v is int ? (int)v : 0;
        }

        public float GetFloat(string name)
        {
            object v;
            return m_Params.TryGetValue(name, out v) && v is float ? (float)v : 0f;
        }

        public void Play(string stateName)
        {
            currentState = stateName;
        }

        private void Update()
        {
            if (m_Pending.Count == 0)
                return;
            List<KeyValuePair<double, string>> due = m_Pending.FindAll(p => p.Key <= Time.s_Time + 1e-5);
            m_Pending.RemoveAll(p => p.Key <= Time.s_Time + 1e-5);
            foreach (KeyValuePair<double, string> p in due)
                if (isActiveAndEnabled)
                    gameObject.SendMessage(p.Value);
        }

        // a controller starts over when its object is switched off
        private void OnDisable()
        {
            m_Params.Clear();
            m_Pending.Clear();
        }
    }

    public sealed class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float remainingLifetime { get; set; }
        }

        public struct MainModule
        {
            internal ParticleSystem m_Owner;

            public int maxParticles
            {
                get { return m_Owner.m_MaxParticles; }
                set { m_Owner.m_MaxParticles = value; }
            }
        }

        private int m_MaxParticles = 1000;
        private List<Particle> m_Particles = new List<Particle>();

        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public int particleCount { get { return m_Particles.Count; } }
        public MainModule main { get { return new MainModule { m_Owner = this }; } }

        public void Play()
        {
            isPlaying = true;
            isPaused = false;
        }

        public void Stop()
        {
            isPlaying = false;
            isPaused = false;
        }

        public void Pause()
        {
            isPaused = true;
        }

        public void Clear()
        {
            m_Particles.Clear();
        }

        public void Emit(int count)
        {
            for (int i = 0; i < count && m_Particles.Count < m_MaxParticles; i++)
                m_Particles.Add(new Particle { position = transform.position, remainingLifetime = 5f });
        }

        public int GetParticles(Particle[] particles)
        {
            int n = Math.Min(particles.Length, m_Particles.Count);
            for (int i = 0; i < n; i++)
                particles[i] = m_Particles[i];
            return n;
        }

        public void SetParticles(Particle[] particles, int size)
        {
            m_Particles.Clear();
            for (int i = 0; i < size && i < particles.Length; i++)
                m_Particles.Add(particles[i]);
        }

        // particles move with their velocity and die at the end of their lifetime
        private void Update()
        {
            if (isPaused || m_Particles.Count == 0)
                return;
            for (int i = m_Particles.Count - 1; i >= 0; i--)
            {
                Particle p = m_Particles[i];
                p.remainingLifetime -= Time.deltaTime;
                p.position = p.position + p.velocity * Time.deltaTime;
                if (p.remainingLifetime <= 0f)
                    m_Particles.RemoveAt(i);
                else
                    m_Particles[i] = p;
            }
        }
    }

    public sealed class AudioClip : Object
    {
    }

    // no sound device here: it keeps the playing state only
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }
}
