/*
 * Base component for a placed tutorial object. It holds an ID, a prefab index, color-indexed kind
 * sprites and the TutorialOrder components attached to it. Setting Color runs SetColor, which
 * recolors the orders and picks a sprite; subclasses override SetColor and SetSprite to change
 * that mapping. Init rebuilds an object from a TutorialItemInfo, adding orders by their saved type
 * name, and GetInfo produces that info again from the live object, so the two must stay in step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialItem : MonoBehaviour
{
    [HideInInspector]
    public int ID;
    [HideInInspector]
    public SpriteRenderer m_SpriteRenderer;
    public Sprite[]         List_KindSprite;
    [HideInInspector]
    public int[]            ParticlesIndex;
    protected Sprite        m_Image;

    [HideInInspector]
    public List<TutorialOrder> TutorialOrders      = new List<TutorialOrder>();
    [HideInInspector]
    public ColorType m_Color = ColorType.RED;
    public int ItemsIndex;
    /// <summary>
    /// Looked up once and then cached. It is null when the object has no SpriteRenderer, which the
    /// callers below check for.
    /// </summary>
    public SpriteRenderer SpriteRenderer
    {
        get
        {
            if (m_SpriteRenderer == null)
            {
                m_SpriteRenderer = GetComponent<SpriteRenderer>();
            }
            return m_SpriteRenderer;
        }
    }
    public virtual ColorType Color
    {
        get
        {
            return m_Color;
        }
        set
        {
            m_Color = value;
            SetColor(Color);
        }
    }

    public Sprite Image
    {
        get
        {
            return m_Image;
        }
        set
        {
            m_Image = value;
            if (SpriteRenderer != null)
            {
                SpriteRenderer.sprite = value;
            }
        }
    }

    public void SetList_KindSprite(Sprite[] sprites)
    {
        StartCoroutine(SetSprite(sprites));
    }

    /// <summary>
    /// The real array is assigned one frame later. More than two sprites keep the current color and
    /// turn None into RED; two or fewer force None.
    /// </summary>
    protected IEnumerator SetSprite(Sprite[] sprites)
    {
        List_KindSprite = new Sprite[sprites.Length];
        yield return null;
        List_KindSprite = sprites;
        if (sprites.Length > 2)
        {
            if (Color == ColorType.None)
            {
                Color = ColorType.RED;
            }
        }
        else
        {
            Color = ColorType.None;
        }

        // Needed when the color was kept, because in that case the Color setter, which also calls
        // SetColor, did not run.
        SetColor(Color);
    }
    public virtual void SetColor(ColorType color)
    {
        // An item with a single order leaves that order's color alone, and zero orders make the
        // loop empty, so orders are recolored only when there are two or more.
        if (TutorialOrders != null && TutorialOrders.Count != 1)
        {
            for (int i = 0; i < TutorialOrders.Count; i++)
            {
                TutorialOrders[i].Color = color;
            }
        }
        // The index is the enum value minus one; SetSprite ignores any result that is out of
        // range.
        if (color == ColorType.None && List_KindSprite.Length == 1)
        {
            SetSprite(0);
        }
        else
        {
            SetSprite((int)color - 1);
        }
    }
    protected virtual void SetSprite(int index)
    {
        if (List_KindSprite.Length > index && index > -1)
            SpriteRenderer.sprite = List_KindSprite[index];
    }

    //--------------------------------------------------------------------------|
    public void Init(TutorialItemInfo info)
    {
        ID                  = info.ID;
        ItemsIndex 	        = info.ItemIndex;
        transform.localPosition = new Vector3(info.X, info.Y, 0);

        for (int i = 0; i < info.TutorialOrders.Count; i++)
        {
            TutorialOrderInfo orderInfo = info.TutorialOrders[i];
            // Type holds the full class name written by TutorialOrder.GetOrderInfo, so
            // System.Type.GetType can recreate the same order type.
            TutorialOrder order         = gameObject.AddComponent( System.Type.GetType(orderInfo.Type))as TutorialOrder;
            order.Init(orderInfo);
            TutorialOrders.Add(order);
        }

        if (SpriteRenderer != null)
        {
            SpriteRenderer.sortingOrder = info.SpriteOrder;
        }

        // Color is set after the orders exist, so when there are two or more orders the item's
        // color replaces each order's loaded color.
        Color             = info.Color;
        ParticlesIndex    = info.ParticlesIndex;
        TimeBombInit(info);
    }
    private void TimeBombInit(TutorialItemInfo info)
    {
        // Gives the first TextMeshPro child the same sorting order as the sprite.
        var timeBombText = GetComponentInChildren<TMPro.TextMeshPro>();
        if (timeBombText != null)
        {

            timeBombText.sortingOrder = info.SpriteOrder;
        }
    }
    //--------------------------------------------------------------------------|
    public void FindNextOrder()
    {
        // Resolves each order's NextOrder from its saved NextOrderID. Call this only after every
        // item of the phase has been initialized.
        foreach (var order in TutorialOrders)
        {
            order.FindNextOrder();
        }
    }

    //--------------------------------------------------------------------------|
    public virtual TutorialItemInfo GetInfo()
    {
        TutorialItemInfo info   = new TutorialItemInfo();
        info.Color              = Color;
        info.ID                 = ID;
        info.ItemIndex          = ItemsIndex;
        info.X 			        = transform.localPosition.x;
        info.Y 			        = transform.localPosition.y;
        info.Type               = TutorialItemType.Item;
        info.ParticlesIndex     = ParticlesIndex;
        if (SpriteRenderer != null)
        {
            info.SpriteOrder = SpriteRenderer.sortingOrder;
        }

        // The list is rebuilt from the attached components so that orders added or removed in the
        // editor are saved. Null entries are skipped.
        TutorialOrders.Clear();
        TutorialOrders.AddRange(GetComponents<TutorialOrder>());

        for (int i = 0; i < TutorialOrders.Count; i++)
        {
            TutorialOrder order = TutorialOrders[i];
            if (order != null)
            {
                info.TutorialOrders.Add(order.GetOrderInfo());
            }
        }

        return info;
    }
}
public class TutorialItemInfo
{
    public int ID;
    public TutorialItemType Type;
    public int ItemIndex;
    public float X;
    public float Y;
    public int[] ParticlesIndex;
    public List<TutorialOrderInfo> TutorialOrders = new List<TutorialOrderInfo>();
    public int SpriteOrder;
    public ColorType Color = ColorType.RED;
}
