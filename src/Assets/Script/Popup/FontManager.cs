using System.Collections.Generic;
using UnityEngine;

// Sets its label's font for the current language.
public class FontManager : MonoBehaviour
{
    public List<UIFont> fonts = new List<UIFont>(); // TableDataManager.Language 순서

    public void FontSetting()
    {
        GetComponent<UILabel>().bitmapFont = fonts[(int)TableDataManager.Instance.currentLanguage];
    }
}
