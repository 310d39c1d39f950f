using UnityEngine;
using System;
using System.IO;

/// <summary>
/// Device services. No native plugin is in this build, so this is a plain stand-in: the photo album
/// is the "Album" folder under Application.persistentDataPath.
/// </summary>
public class CSNativeUtil
{
	/// <summary>
	/// Writes the texture as a PNG into the album; false when there is no texture or the file
	/// cannot be written.
	/// </summary>
	public static bool SaveImageToAlbum(Texture2D texture)
	{
		if (texture == null)
			return false;

		try
		{
			string album = Path.Combine(Application.persistentDataPath, "Album");
			Directory.CreateDirectory(album);
			string path = Path.Combine(album, "IMG_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".png");
			File.WriteAllBytes(path, texture.EncodeToPNG());
			Debug.Log("Saved to album: " + path);
			return true;
		}
		catch (Exception e)
		{
			Debug.LogError("SaveImageToAlbum failed: " + e.Message);
			return false;
		}
	}
}
