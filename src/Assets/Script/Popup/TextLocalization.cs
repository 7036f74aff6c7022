using System;
using UnityEngine;

// Sets its label's text from the localizing table.
public class TextLocalization : MonoBehaviour
{
    public void OnEnable()
    {
        throw new NotImplementedException();
    }
}
