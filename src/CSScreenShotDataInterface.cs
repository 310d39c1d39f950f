using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the photos taken in photo mode, in the order they were taken, for the photo choice.
/// </summary>
public class CSScreenShotDataInterface
{
	private static CSScreenShotDataInterface s_instance;

	protected List<Texture2D> m_TextureList = new List<Texture2D>();

	public static CSScreenShotDataInterface Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new CSScreenShotDataInterface();
			}
			return s_instance;
		}
	}

	public List<Texture2D> TextureList { get { return m_TextureList; } }

	public void StoreTexture(Texture2D texture)
	{
		m_TextureList.Add(texture);
	}

	public void ClearTextureList()
	{
		m_TextureList.Clear();
	}
}
