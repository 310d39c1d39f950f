// Stand-in for NGUI 2: UIWidget, UILabel, UISprite, UIFilledSprite, UITexture and UIAtlas; widgets keep their values and draw nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;

	public float alpha { get { return color.a; } set { color.a = value; } }

	public void MarkAsChanged() { }
}

public class UILabel : UIWidget
{
	public string text = "";
	public Color effectColor = Color.black;
}

public class UIAtlas : MonoBehaviour
{
	public class Sprite
	{
		public Rect inner = new Rect(0f, 0f, 1f, 1f);
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
	public float fillAmount = 1f;
	public bool fillCenter = true;

	/// <summary>No atlas art is loaded, so every sprite is a blank placeholder with unit rects.</summary>
	public UIAtlas.Sprite GetAtlasSprite() { return new UIAtlas.Sprite(); }
}

public class UIFilledSprite : UISprite
{
}

public class UITexture : UIWidget
{
	Material m_Material;

	public Material material
	{
		get { if (m_Material == null) m_Material = new Material(); return m_Material; }
		set { m_Material = value; }
	}

	/// <summary>The texture lives in the material's "_MainTex", so both ways of reading it agree.</summary>
	public Texture mainTexture { get { return material.GetTexture("_MainTex"); } set { material.SetTexture("_MainTex", value); } }
}
