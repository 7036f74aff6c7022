using System.Collections.Generic;
using UnityEngine;

public class Background : MonoBehaviour
{
	public List<Sprite> m_ListBG;

	public SpriteRenderer m_Renderer;

	private void Awake()
	{
		this.m_Renderer = base.GetComponent<SpriteRenderer>();
	}

	private void OnEnable()
	{
		int nowPart = StageItemManager.Instance.nowPart;
		switch (nowPart)
		{
		case 0:
		case 5:
			this.m_Renderer.sprite = this.m_ListBG[2];
			break;
		case 1:
			this.m_Renderer.sprite = this.m_ListBG[0];
			break;
		case 2:
			this.m_Renderer.sprite = this.m_ListBG[1];
			break;
		case 3:
			this.m_Renderer.sprite = this.m_ListBG[3];
			break;
		case 4:
			this.m_Renderer.sprite = this.m_ListBG[4];
			break;
		default:
			this.m_Renderer.sprite = this.m_ListBG[2];
			break;
		}
	}
}
