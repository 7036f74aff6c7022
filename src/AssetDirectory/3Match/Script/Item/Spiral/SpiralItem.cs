/*
 * Spiral obstacle that counts toward OrderN missions. Bursting plays its effect and sound and
 * calls Complete synchronously, with no coroutine. The static m_Count tracks enabled instances
 * through OnEnable and OnDisable.
 */
using UnityEngine;

public class SpiralItem : Item
{
    public static int m_Count = 0;

    public override MissionKind GetMissionKind
    {
        get
        {
            return MissionKind.Spiral;
        }
    }

    public override MissionType GetMissionType
    {
        get
        {
            return MissionType.OrderN;
        }
    }

    public override void Brust(System.Action Complete)
    {
        base.Brust(Complete);
        EffectManager.Instance.SpiralEffect(m_Board.transform.position);
        Singleton<SoundManager>.Instance.PlayEffect("spiral_destroy");
        // Complete runs before Brust returns, unlike the coroutine-based pieces.
        Complete();
    }

    void OnEnable()
    {
        m_Count += 1;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        m_Count -= 1;
    }

    public override void MissionApply()
    {
        MissionManager.Instance.MissionApply(gameObject, GetMissionType, GetMissionKind);
    }
}
