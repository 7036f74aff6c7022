using UnityEngine;

// Sets its label's text from the localizing table.
public class TextLocalization : MonoBehaviour
{
    public int index;

    public void OnEnable()
    {
        GetComponent<UILabel>().text = TableDataManager.Instance.GetLocalizeText(index);
    }
}
