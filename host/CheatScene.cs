// The cheat panel's part of the scene: the left and right buttons, the panel (CheatStage) with its
// two inputs and the command order, as the inspector would set them. Blank art.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scene
{
    public static CheatStage BuildCheat(Transform r)
    {
        CheatButtons buttons = Make<CheatButtons>("CheatButtons", r);
        Transform left = Make("LeftButton", buttons.transform).transform;
        Transform right = Make("RightButton", buttons.transform).transform;

        GameObject panel = Make("CheatStage", r);
        panel.SetActive(false);
        panel.AddComponent<UISprite>().spriteName = "CheatStage";
        CheatStage cheat = panel.AddComponent<CheatStage>();

        // CheatStage's [SerializeField] fields are private: set them as Unity's serializer would.
        void Set(string field, object value)
        {
            typeof(CheatStage).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(cheat, value);
        }
        Set("LeftButton", left);
        Set("RightButton", right);
        Set("StageInput", Make<UIInput>("StageInput", panel.transform));
        Set("TiemScaleInput", Make<UIInput>("TimeScaleInput", panel.transform));
        Set("Command", new List<CheatStage.CommandID>
        {
            CheatStage.CommandID.Left, CheatStage.CommandID.Right, CheatStage.CommandID.Left, CheatStage.CommandID.Right
        });

        buttons.m_Stage = cheat;
        buttons.m_Buttons = new[] { left, right };
        return cheat;
    }
}

// The two buttons' NGUI onClick: CheatStage.PushCommand(the pressed button). A user's quick taps are
// one host command, "send CheatButtons Tap LeftButton,RightButton", pressed in that order in one frame.
public class CheatButtons : MonoBehaviour
{
    public CheatStage m_Stage;
    public Transform[] m_Buttons;

    void Tap(string names)
    {
        foreach (string name in names.Split(','))
        {
            foreach (Transform button in m_Buttons)
            {
                if (button.name == name)
                {
                    m_Stage.PushCommand(button);
                }
            }
        }
    }
}
