/*
 * Copies the label's text once in Awake, and on each enable resets the scroll bar to 0 and appends
 * that text to the list again.
 */
using UnityEngine;

public class AddUITextList : MonoBehaviour
{
    UITextList m_UITextList;
    string m_Text = string.Empty;

    void Awake()
    {
        m_UITextList = GetComponent<UITextList>();
        m_Text = string.Copy(m_UITextList.textLabel.text);
    }

	void OnEnable ()
    {
        m_UITextList.scrollBar.value = 0;
        m_UITextList.Add(m_Text);
	}
}
