/*
 * Keeps a 30-by-5 grid of photo records, one per bikini index and pose index. The grid is stored
 * as a tab-separated text file under the app's persistent data folder. Each accepted photo is
 * written as a full PNG plus a quarter-size PNG. Awake must run first, because it fills the grid
 * and creates the folder. The static wrappers forward to the registered instance, and both a
 * successful photo save and OnDestroy rewrite the index file.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// One grid cell: the base file name of a stored photo (empty when there is none) and its rank,
/// which starts as BAD.
/// </summary>
public class CSPhotoData
{
	public string					m_photoName;
	public CSGlobalDefineScript.PHOTORANK_TYPE		m_photoRank;

	public CSPhotoData()
	{
		m_photoName = string.Empty;
		m_photoRank = CSGlobalDefineScript.PHOTORANK_TYPE.BAD;
	}
}

public class CSPhotoAlbumDataScript : MonoBehaviour
{	
	private string					m_photoAlbumPath;
	/// <summary>
	/// Indexed as [bikini, pose]; cells are null until Awake fills them, so every accessor below
	/// depends on Awake having run, and indices outside 0..29 or 0..4 throw.
	/// </summary>
	private CSPhotoData[,]			m_photoAlbumData = new CSPhotoData[30, 5];

	public string					m_version = "0";
	
	/// <summary>
	/// Set by the latest Awake; the static methods test it with Unity's object truth check, which
	/// is false for null or destroyed objects.
	/// </summary>
	private static CSPhotoAlbumDataScript	s_instance;

	
	private void Awake()
	{
		s_instance = this;
		
		for(int i = 0; i < m_photoAlbumData.GetLength(0); ++i)
		{
			for(int j = 0; j < m_photoAlbumData.GetLength(1); ++j)
			{
				m_photoAlbumData[i, j] = new CSPhotoData();
			}
		}
		
		m_photoAlbumPath = Path.Combine(Application.persistentDataPath, "PhotoAlbum");
		if(!Directory.Exists(m_photoAlbumPath))
			Directory.CreateDirectory(m_photoAlbumPath);
	}
	
	private void OnDestroy()
	{
		SaveAlbumData();
	}
	
	private void SaveAlbumData()
	{
		List<string> list = new List<string>();
		// DoLoadAlbumData checks this header line, and a file whose version field differs from
		// m_version is ignored on load.
		list.Add("version" + "\t" + m_version);
		
		for(int i = 0; i < m_photoAlbumData.GetLength(0); ++i)
		{
			for(int j = 0; j < m_photoAlbumData.GetLength(1); ++j)
			{
				// Only cells with a photo name are written, one line each as row, column, name and
				// rank number, e.g. 3, 1, SA_3_1 and 2 separated by tabs.
				if(!string.IsNullOrEmpty(m_photoAlbumData[i, j].m_photoName))
				{
					list.Add(i + "\t" + j + "\t" + m_photoAlbumData[i, j].m_photoName + "\t" + (int)m_photoAlbumData[i, j].m_photoRank);
				}
			}
		}
		
		if(list.Count > 0)
		{
			string photoAlbumDataPath = Path.Combine(m_photoAlbumPath, "PhotoAlbumData.txt");
			File.WriteAllLines(photoAlbumDataPath, list.ToArray());
		}
	}

	private void DoLoadAlbumData()
	{
		Debug.Log("PhotoAlbum Path: " + m_photoAlbumPath);
		
		string photoAlbumDataPath = Path.Combine(m_photoAlbumPath, "PhotoAlbumData.txt");
		if(File.Exists(photoAlbumDataPath))
		{
			int row = 0;
			string[] lines = System.IO.File.ReadAllLines(photoAlbumDataPath);
			char[] separator = {'\t'};
			foreach(string line in lines)
			{
				string[] fields = line.Split(separator);
				
				if(row == 0)
				{
					// The first line must be the version header; if it lacks "version" or its
					// second field isn't m_version, loading stops and the grid keeps its current
					// contents.
					if(!fields[0].Contains("version")) return;
					if(!fields[1].Equals(m_version)) return;
				}
				else
				{
					// Each later line is parsed in the layout SaveAlbumData writes; a non-numeric
					// field or out-of-range index throws, with earlier lines already applied.
					int bikini_index = int.Parse(fields[0]);
					int pose_index = int.Parse(fields[1]);
				
					m_photoAlbumData[bikini_index, pose_index].m_photoName = fields[2];
					m_photoAlbumData[bikini_index, pose_index].m_photoRank = (CSGlobalDefineScript.PHOTORANK_TYPE)int.Parse(fields[3]);
				}
				
				row++;
			}
		}
		
		return;
	}

	private void DoSavePhoto(CSGlobalDefineScript.BIKINI_TYPE bikini, int poseIndex, Texture2D texture, CSGlobalDefineScript.PHOTORANK_TYPE rank)
	{
		// A new photo replaces the stored one only if its rank's enum value is not greater than
		// the stored rank's; an empty cell holds BAD.
		if(rank > m_photoAlbumData[(int)bikini, poseIndex].m_photoRank)
			return;
		
		if(texture)
		{
			// For bikini 2, pose 3 this gives SA_2_3, saved as SA_2_3.png and SA_2_3_small.png.
			string photoName = "SA_" + (int)bikini + "_" + poseIndex;
			string texturePath = Path.Combine(m_photoAlbumPath, photoName);
			
			// Save to file
			File.WriteAllBytes(texturePath + ".png", texture.EncodeToPNG());
			
			int w = texture.width;
			int h = texture.height;
			
			// The thumbnail keeps every fourth pixel on each axis: 1024x768 becomes 256x192, and
			// small pixel (i, j) copies large index i*4*1024 + j*4; leftover rows or columns are
			// dropped when a side isn't a multiple of 4.
			int newW	= w / 4;
			int newH	= h / 4;
			
			Color[] colorsLarge		= texture.GetPixels();
			Color[] colorsSmall		= new Color[newW * newH];
			for(int i = 0; i < newH; ++i)
			{
				for(int j = 0; j < newW; ++j)
				{
					colorsSmall[i * newW + j] = colorsLarge[i * 4 * w + j * 4];
				}
			}
			
			Texture2D newTexture		= new Texture2D(newW, newH);
			newTexture.SetPixels(colorsSmall);
			newTexture.Apply();
			
			File.WriteAllBytes(texturePath + "_small.png", newTexture.EncodeToPNG());
			// The temporary thumbnail texture is destroyed once encoded, so only its PNG remains.
			Destroy(newTexture);
			
			// The grid is updated only after both files are written, and the index file is then
			// rewritten at once rather than waiting for OnDestroy.
			m_photoAlbumData[(int)bikini, poseIndex].m_photoName = photoName;
			m_photoAlbumData[(int)bikini, poseIndex].m_photoRank = rank;
			
			SaveAlbumData();
			
			Debug.Log("Save photo to (" + texturePath + ".png" + ")");
		}
	}
	
	private string DoGetImagePath(CSGlobalDefineScript.BIKINI_TYPE bikini, int poseIndex)
	{
		// An empty name means the cell has no photo, so callers get an empty string rather than a
		// path.
		if(!string.IsNullOrEmpty(m_photoAlbumData[(int)bikini, poseIndex].m_photoName))
			return Path.Combine(m_photoAlbumPath, m_photoAlbumData[(int)bikini, poseIndex].m_photoName + ".png");
		else	
			return string.Empty;
	}
	
	private string DoGetSmallImagePath(CSGlobalDefineScript.BIKINI_TYPE bikini, int poseIndex)
	{
		if(!string.IsNullOrEmpty(m_photoAlbumData[(int)bikini, poseIndex].m_photoName))
			return Path.Combine(m_photoAlbumPath, m_photoAlbumData[(int)bikini, poseIndex].m_photoName + "_small.png");
		else	
			return string.Empty;
	}
	
	private CSGlobalDefineScript.PHOTORANK_TYPE DoGetImageRank(CSGlobalDefineScript.BIKINI_TYPE bikini, int poseIndex)
	{
		return m_photoAlbumData[(int)bikini, poseIndex].m_photoRank;
	}

	/// <summary>
	/// Loading is not automatic: callers must invoke this after Awake, otherwise the grid stays at
	/// its defaults.
	/// </summary>
	public static void LoadAlbumData()
	{
		if(s_instance)
		    s_instance.DoLoadAlbumData();
	}


	public static void SavePhoto(CSGlobalDefineScript.BIKINI_TYPE bikini, int poseIndex, Texture2D texture, CSGlobalDefineScript.PHOTORANK_TYPE rank)
	{
		if(s_instance)
			s_instance.DoSavePhoto(bikini, poseIndex, texture, rank);
	}

	public static string GetImagePath(CSGlobalDefineScript.BIKINI_TYPE bikini, int poseIndex)
	{
		if(s_instance)
			return s_instance.DoGetImagePath(bikini, poseIndex);
		
		return string.Empty;
	}
	
	public static string GetSmallImagePath(CSGlobalDefineScript.BIKINI_TYPE bikini, int poseIndex)
	{
		if(s_instance)
			return s_instance.DoGetSmallImagePath(bikini, poseIndex);
		
		return string.Empty;
	}
	
	public static CSGlobalDefineScript.PHOTORANK_TYPE GetImageRank(CSGlobalDefineScript.BIKINI_TYPE bikini, int poseIndex)
	{
		if(s_instance)
			return s_instance.DoGetImageRank(bikini, poseIndex);
		
		// Without an instance this returns BAD, the same value an empty cell reports.
		return CSGlobalDefineScript.PHOTORANK_TYPE.BAD;
	}
	
	public static bool CheckPhotoInCollect(CSGlobalDefineScript.BIKINI_TYPE bikini)
	{
		// Returns true as soon as any of the five poses for this bikini has a stored photo name;
		// without an instance every path is empty, so the result is false.
		for (int i = 0; i < 5; ++i) 
		{
			string smallTexturePath = GetSmallImagePath(bikini, i);
		    if (!string.IsNullOrEmpty(smallTexturePath))
		        return true;
		}
		
		return false;
	}
}
