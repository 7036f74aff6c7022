/*
 * Sprite-animated tutorial item that keeps six frame lists, one per color slot, and plays the list
 * that matches its color. SetAnimation replaces all six lists from a List<Sprite[]> in slot order,
 * which is the order AllAnimations produces, and then picks a list again by color. SetSprite is
 * reached from the base color logic: it first sets the base sprite and then pushes the chosen list
 * into the animation component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialAnimation : TutorialItem
{
    public List<Sprite> List_Animation_1;
    [HideInInspector]
    public List<Sprite> List_Animation_2;
    [HideInInspector]
    public List<Sprite> List_Animation_3;
    [HideInInspector]
    public List<Sprite> List_Animation_4;
    [HideInInspector]
    public List<Sprite> List_Animation_5;
    [HideInInspector]
    public List<Sprite> List_Animation_6;
    [HideInInspector]
    public UI2DSpriteAnimation m_UI2DSpriteAnimation;

    /// <summary>
    /// Holds the same list object as the chosen List_Animation_N, so clearing that list also
    /// empties this one. The component's frames are a separate array copy.
    /// </summary>
    private List<Sprite> m_Animation = new List<Sprite>();
    public List<Sprite> Animation
    {
        set
        {
            m_Animation = value;
            UI2DSpriteAnimation.frames = value.ToArray();
        }
    }

    [HideInInspector]
    public List<Sprite[]> AllAnimations
    {
        get
        {
            return new List<Sprite[]>()
            {
                List_Animation_1.ToArray() ,
                List_Animation_2.ToArray() ,
                List_Animation_3.ToArray() ,
                List_Animation_4.ToArray() ,
                List_Animation_5.ToArray() ,
                List_Animation_6.ToArray()
            };
        }
    }
    /// <summary>
    /// Looked up once and then cached; the Animation setter reads it.
    /// </summary>
    public UI2DSpriteAnimation UI2DSpriteAnimation
    {
        get
        {
            if (m_UI2DSpriteAnimation == null)
            {
                m_UI2DSpriteAnimation = GetComponent<UI2DSpriteAnimation>();
            }
            return m_UI2DSpriteAnimation;
        }
    }
    public void SetAnimation(List<Sprite[]> List_Animations)
    {
        StartCoroutine(CoroutineSetAnimation(List_Animations));
    }

    /// <summary>
    /// List_Animations needs at least six entries, indices 0 to 5, or the indexing below throws
    /// after the old lists have already been cleared.
    /// </summary>
    public IEnumerator CoroutineSetAnimation(List<Sprite[]> List_Animations)
    {
        List_Animation_1.Clear();
        List_Animation_2.Clear();
        List_Animation_3.Clear();
        List_Animation_4.Clear();
        List_Animation_5.Clear();
        List_Animation_6.Clear();

        List_Animation_1 = null;
        List_Animation_2 = null;
        List_Animation_3 = null;
        List_Animation_4 = null;
        List_Animation_5 = null;
        List_Animation_6 = null;
        // The six lists stay null for one frame here, so AllAnimations and SetSprite must not read
        // them until the coroutine resumes.
        yield return null;
        List_Animation_1 = new List<Sprite>(List_Animations[0]);
        List_Animation_2 = new List<Sprite>(List_Animations[1]);
        List_Animation_3 = new List<Sprite>(List_Animations[2]);
        List_Animation_4 = new List<Sprite>(List_Animations[3]);
        List_Animation_5 = new List<Sprite>(List_Animations[4]);
        List_Animation_6 = new List<Sprite>(List_Animations[5]);
        
        // Same index rule as the base SetColor: a color with enum value 3 picks index 2, which the
        // override maps to List_Animation_3.
        if (Color == ColorType.None && List_KindSprite.Length == 1)
        {
            SetSprite(0);
        }
        else
        {
            SetSprite((int)Color - 1);
        }        
    }
    protected override void SetSprite(int index)
    {
        base.SetSprite(index);
        // Any index outside 0 to 5 leaves the current frames as they are.
        switch (index)
        {
            case 0:
                Animation = List_Animation_1;
                break;
            case 1:
                Animation = List_Animation_2;
                break;
            case 2:
                Animation = List_Animation_3;
                break;
            case 3:
                Animation = List_Animation_4;
                break;
            case 4:
                Animation = List_Animation_5;
                break;
            case 5:
                Animation = List_Animation_6;
                break;
        }
    }
    public override TutorialItemInfo GetInfo()
    {
        var info = base.GetInfo();
        info.Type = TutorialItemType.Animation;
        return info;
    }
}
