/*
 * One tutorial phase: a border built from Points, three root items for regular items, panels and
 * default panels, the instantiated Items, and sections of orders that play together. Init rebuilds
 * the phase from a TutorialPaseInfo. It creates each item from the TutorialManager's prefab lists,
 * parents it, initializes it, and only then resolves order links. GetInfo writes the same
 * structure back. FindIDToItem and FindIDToOrder look up loaded items and orders by ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TutorialPase : MonoBehaviour
{
    public int                 PaseIndex;
    public GameObject          ItemRoot;
    public GameObject          PanelRoot;
    public GameObject          PanelDefaultRoot;
    public Border              Border;
    public List<TutorialSection>  SectionrList = new List<TutorialSection>();
    [HideInInspector]
    public int PanelY;
    public List<TutorialItem>  Items = new List<TutorialItem>();
    public List<Point>         Points = new List<Point>();

    //--------------------------------------------------------------------------|
    public void ResetPase()
    {
        foreach (var section in SectionrList)
        {
            section.ResetSection();
        }
    }
    //--------------------------------------------------------------------------|
    public void SetBorder()
    {
        Border.SetBorderMesh(Points);
    }
    //--------------------------------------------------------------------------|
    public void Init(TutorialPaseInfo info)
    {
        Points          = info.Points;
        Border.SetBorderMesh(Points);
        PaseIndex       = info.PaseIndex;
        transform.localPosition = new Vector3(info.X, info.Y);

        // The root items load from their own saved info; Parent entries in ItemInfos are skipped
        // below.
        ItemRoot.GetComponent<TutorialItem>().Init(info.ItemParent);
        PanelRoot.GetComponent<TutorialItem>().Init(info.PanelParent);
        PanelDefaultRoot.GetComponent<TutorialItem>().Init(info.PanelDefaultParent);

        // New items are appended to Items, which is not cleared first.
        foreach (var itemInfo in info.ItemInfos)
        {
            GameObject itemPrefab = null;
            Transform  ItemParent = null;
            switch (itemInfo.Type)
            {
                case TutorialItemType.Item :
                    // ItemIndex selects the prefab within the manager's list for that type.
                    itemPrefab = TutorialManager.Instance.Items[itemInfo.ItemIndex].gameObject;
                    ItemParent = ItemRoot.transform;
                    break;
                case TutorialItemType.Animation:
                    itemPrefab = TutorialManager.Instance.AnimationItems[itemInfo.ItemIndex].gameObject;
                    ItemParent = ItemRoot.transform;
                    break;
                case TutorialItemType.Panel:
                    itemPrefab = TutorialManager.Instance.Panels[itemInfo.ItemIndex].gameObject;
                    // Panel prefab 0 goes under the default panel root, and every other panel goes
                    // under PanelRoot.
                    if(itemInfo.ItemIndex == 0)
                    {
                        ItemParent = PanelDefaultRoot.transform;
                    }
                    else
                    {
                        ItemParent = PanelRoot.transform;
                    }
                    break;
                case TutorialItemType.Parent:
                    continue;
            }

            var item = Instantiate(itemPrefab).GetComponent<TutorialItem>();
            // Parenting must come before Init because Init sets localPosition, which is then
            // relative to this root.
            item.transform.parent      = ItemParent;
            item.Init(itemInfo);
            Items.Add(item);
        }
        // Links are resolved only after all items and orders of the phase have been created, so a
        // saved NextOrderID can name an order on an item created later.
        foreach (var item in Items)
        {
            item.FindNextOrder();
        }
    }

    //--------------------------------------------------------------------------|
    public TutorialPaseInfo GetInfo()
    {
        TutorialPaseInfo info   = new TutorialPaseInfo();
        // Points is the same list object, not a copy.
        info.Points             = Points;
        info.ItemParent         = ItemRoot.GetComponent<TutorialItem>().GetInfo();
        info.PanelParent        = PanelRoot.GetComponent<TutorialItem>().GetInfo();
        info.PanelDefaultParent = PanelDefaultRoot.GetComponent<TutorialItem>().GetInfo();
        info.X 			        = transform.localPosition.x;
        info.Y 			        = transform.localPosition.y;
        info.PaseIndex          = PaseIndex;
        // Items are saved in list order, and Init recreates them in that same order when loading.
        foreach (var item in Items)
        {
            info.ItemInfos.Add(item.GetInfo());
        }
        return info;
    }
    //--------------------------------------------------------------------------|
    public TutorialItem FindIDToItem(int id)
    {
        // Returns the first item with the ID, or null.
        return Items.Find((itme) => { return itme.ID == id; });
    }
    //--------------------------------------------------------------------------|
    public TutorialOrder FindIDToOrder(int id)
    {
        TutorialOrder order = null;
        for (int i = 0; i < Items.Count; ++i)
        {
            // Searches each item's TutorialOrders list in item order and returns the first order
            // with the ID, or null when none matches.
            order = Items[i].TutorialOrders.Find((order_) => { return order_.ID == id; });
            if (order != null)
            {
                return order;
            }
        }
        return null;
    }
}
public class TutorialPaseInfo
{
    public int              PaseIndex;
    public TutorialItemInfo ItemParent;
    public TutorialItemInfo PanelParent;
    public TutorialItemInfo PanelDefaultParent;
    public List<TutorialItemInfo> ItemInfos = new List<TutorialItemInfo>();
    public List<Point>            Points    = new List<Point>();
    public float X;
    public float Y;
    public int PanelY;
    /// <summary>
    /// Filled by TutorialEditorManager.SaveTutorial from the tutorial's text indices.
    /// </summary>
    public int TextTableIndex;
}

/// <summary>
/// A group of orders that start together; Actor plays each non-null order.
/// </summary>
[System.Serializable]
public class TutorialSection
{
    public int OrderIndex;
    public List<TutorialOrder> OrderList = new List<TutorialOrder>();

    //--------------------------------------------------------------------------|
    public void Actor()
    {
        foreach (var order in OrderList)
        {
            if(order != null)
                order.Play();
        }
    }

    //--------------------------------------------------------------------------|
    public bool isReady(int count)
    {
        // True once count reaches the number of orders. With three orders, that means a count of 3
        // or more; an empty section is ready at any count of zero or more.
        return count >= OrderList.Count;
    }

    //--------------------------------------------------------------------------|
    public void ResetSection()
    {
        foreach (var order in OrderList)
        {
            order.ResetOrder();
        }
    }
}
