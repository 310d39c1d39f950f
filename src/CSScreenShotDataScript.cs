using UnityEngine;

/// <summary>
/// The photo the player picked, for the result screen, the album and sharing.
/// </summary>
public class CSScreenShotDataScript : MonoBehaviour
{
	public static Texture2D m_SelectTexture;
}
