using System;
using UnityEngine;

// Sets its label's font for the current language.
public class FontManager : MonoBehaviour
{
    public void FontSetting()
    {
        throw new NotImplementedException();
    }
}
