/*
 * Plays background music and sound effects from Resources/Sound on two AudioSources that Awake
 * adds to its own GameObject, the music source set to loop. Each play loads its clip by name and
 * is skipped while its saved toggle is off. A fading stop runs as a coroutine that lowers the
 * music volume to zero over one second.
 */
using System.Collections;
using UnityEngine;

// 배경음, 효과음 재생 (Resources/Sound, 설정은 저장값 isEffect / isBGM)
public class SoundManager : Singleton<SoundManager>
{
    public bool isEffect = true;
    public bool isBGM = true;
    public bool isFading;

    public AudioSource m_BGM;
    public AudioSource m_Effect;

    const float FadeTime = 1f;

    void Awake()
    {
        isEffect = SecurityPlayerPrefs.GetBool("isEffect", true);
        isBGM = SecurityPlayerPrefs.GetBool("isBGM", true);
        m_BGM = gameObject.AddComponent<AudioSource>();
        m_BGM.loop = true;
        m_Effect = gameObject.AddComponent<AudioSource>();
    }

    public void PlayEffect(string name, bool loop = false, float volume = 1f)
    {
        if (!isEffect)
        {
            return;
        }
        m_Effect.clip = Resources.Load<AudioClip>("Sound/" + name);
        m_Effect.loop = loop;
        m_Effect.volume = volume;
        m_Effect.Play();
    }

    public void PlayBGM(string name)
    {
        if (!isBGM)
        {
            return;
        }
        // A fade still running would keep lowering the volume and then stop the new track, so it
        // is cancelled and the volume is reset.
        StopAllCoroutines();
        isFading = false;
        m_BGM.clip = Resources.Load<AudioClip>("Sound/" + name);
        m_BGM.volume = 1f;
        m_BGM.Play();
    }

    public void StopBGM(bool fade)
    {
        if (!fade)
        {
            m_BGM.Stop();
            return;
        }
        StartCoroutine(FadeOut());
    }

    IEnumerator FadeOut()
    {
        isFading = true;
        float start = m_BGM.volume;
        for (float t = 0; t < FadeTime; t += Time.deltaTime)
        {
            // With a start volume of 0.8, halfway through (t = 0.5) the volume is 0.4; the start
            // volume is put back after the stop.
            m_BGM.volume = start * (1f - t / FadeTime);
            yield return null;
        }
        m_BGM.Stop();
        m_BGM.volume = start;
        isFading = false;
    }
}
