using System;
using UnityEngine;

// The gold box beside a stage button.
public class StageGoldBox : MonoBehaviour
{
    public void openAniSetting()
    {
        throw new NotImplementedException();
    }
}
