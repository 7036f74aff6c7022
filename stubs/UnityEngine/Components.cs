// Stand-in for Unity's built-in components: renderers, Camera, Animation, Animator, ParticleSystem and audio, run headless.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public sealed class Camera : Behaviour
    {
    }

    // no clips here: Play only marks the animation as playing
    public sealed class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Always returns true and marks playing, with or without a clip, unlike Unity, which
        /// returns false when there is no clip to play.
        /// </summary>
        public bool Play()
        {
            isPlaying = true;
            return true;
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

        private Dictionary<string, bool> m_Params = new Dictionary<string, bool>();
        private List<AnimEvent> m_Events = new List<AnimEvent>();
        [NonSerialized] private List<KeyValuePair<double, string>> m_Pending = new List<KeyValuePair<double, string>>();

        // the engine is not idle while an event is due on an active animator
        private static List<Animator> s_Waiting = new List<Animator>();
        private static Func<bool> s_BusyCheck = () =>
        {
            s_Waiting.RemoveAll(a => a.m_Destroyed || a.m_Pending.Count == 0);
            return s_Waiting.Exists(a => a.isActiveAndEnabled);
        };

        // when the bool parameter turns true, message is sent to this object after delay seconds
        public void AddEvent(string boolParameter, string message, float delay = 0.5f)
        {
            m_Events.Add(new AnimEvent { Parameter = boolParameter, Message = message, Delay = delay });
        }

        public void SetBool(string name, bool value)
        {
            bool was;
            m_Params.TryGetValue(name, out was);
            m_Params[name] = value;
            if (value && !was)
            {
                foreach (AnimEvent e in m_Events)
                    if (e.Parameter == name)
                    {
                        m_Pending.Add(new KeyValuePair<double, string>(Time.s_Time + e.Delay, e.Message));
                        if (!s_Waiting.Contains(this))
                            s_Waiting.Add(this);
                        if (!Engine.BusyChecks.Contains(s_BusyCheck))
                            Engine.BusyChecks.Add(s_BusyCheck);
                    }
            }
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

    // no particles are drawn here: it keeps the particles it is given
    public sealed class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position { get; set; }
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

        public MainModule main { get { return new MainModule { m_Owner = this }; } }

        /// <summary>
        /// Play starts no emission in this stub, unlike Unity; particles come only from
        /// SetParticles.
        /// </summary>
        public void Play()
        {
        }

        public void Stop()
        {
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
    }

    public sealed class AudioClip : Object
    {
        internal AudioClip()
        {
        }
    }

    // no sound device here: it keeps the playing state only
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
