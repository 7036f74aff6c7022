/*
 * Each time the object is enabled, sets its SpriteRenderer's sprite from a list, chosen by
 * StageItemManager's current part.
 */
using System.Collections.Generic;
using UnityEngine;

public class Background : MonoBehaviour
{
	/// <summary>
	/// Must hold at least five sprites, because indices 0 to 4 are read.
	/// </summary>
	public List<Sprite> m_ListBG;

	public SpriteRenderer m_Renderer;

	private void Awake()
	{
		m_Renderer = GetComponent<SpriteRenderer>();
	}

	private void OnEnable()
	{
		// Parts 0, 5 and any unlisted value show entry 2; part 1 shows entry 0 and part 2 shows
		// entry 1.
		switch (StageItemManager.Instance.nowPart)
		{
		case 0:
		case 5:
			m_Renderer.sprite = m_ListBG[2];
			break;
		case 1:
			m_Renderer.sprite = m_ListBG[0];
			break;
		case 2:
			m_Renderer.sprite = m_ListBG[1];
			break;
		case 3:
			m_Renderer.sprite = m_ListBG[3];
			break;
		case 4:
			m_Renderer.sprite = m_ListBG[4];
			break;
		default:
			m_Renderer.sprite = m_ListBG[2];
			break;
		}
	}
}
