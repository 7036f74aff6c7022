// Kinds of tutorial items and the cash item a tutorial turns on.

public enum TutorialItemType
{
    Item,
    Animation,
    Panel,
    Parent
}

public enum eActivateItem
{
    /// <summary>
    /// -1 matches the OnItemCover default in TutorialSaveInfo, so None saves as "no item".
    /// </summary>
    None = -1
}
