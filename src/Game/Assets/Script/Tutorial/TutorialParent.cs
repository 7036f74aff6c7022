/*
 * Item saved as Parent type, which phase loading skips when instantiating items.
 */
using UnityEngine;

using System;
public class TutorialParent : TutorialItem
{
    public override TutorialItemInfo GetInfo()
    {
        var info = base.GetInfo();
        info.Type = TutorialItemType.Parent;
        return info;
    }
}
