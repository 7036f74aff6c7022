// Stand-in for NGUI's UI2DSpriteAnimation: steps through sprite frames with game time, run headless.
using UnityEngine;

public class UI2DSpriteAnimation : MonoBehaviour
{
    public Sprite[] frames;
    public bool loop = true;
    public int framesPerSecond = 20;

    int m_Index;
    float m_Time;

    public void Play()
    {
        if (frames == null || frames.Length == 0)
        {
            return;
        }
        // A finished non-looping run starts again from the first frame.
        if (!enabled && !loop && m_Index >= frames.Length - 1)
        {
            m_Index = 0;
        }
        m_Time = 0f;
        enabled = true;
        ShowFrame();
    }

    public void Pause()
    {
        enabled = false;
    }

    public void ResetToBeginning()
    {
        m_Index = 0;
        m_Time = 0f;
        if (frames != null && frames.Length > 0)
        {
            ShowFrame();
        }
    }

    // A non-looping run disables the component at its end.
    void Update()
    {
        if (frames == null || frames.Length == 0 || framesPerSecond <= 0)
        {
            return;
        }
        float step = 1f / framesPerSecond;
        m_Time += Time.deltaTime;
        while (m_Time >= step)
        {
            m_Time -= step;
            if (m_Index + 1 < frames.Length)
            {
                m_Index++;
            }
            else if (loop)
            {
                m_Index = 0;
            }
            else
            {
                enabled = false;
                return;
            }
            ShowFrame();
        }
    }

    void ShowFrame()
    {
        if (m_Index >= frames.Length)
        {
            m_Index = 0;
        }
        // Only a SpriteRenderer gets the frame in this stub; NGUI's class also sets the sprite of
        // a UI2DSprite widget on the same object.
        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        if (sr != null)
        {
            sr.sprite = frames[m_Index];
        }
    }
}
