using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The capture panel of photo mode. ShowUI brings up the shutter once the angel has landed and
/// frees the camera for the drag orbit. Each photo taken fills the next place of the photo choice
/// with the pose the angel holds and its rank; after the last one the player picks a photo.
/// </summary>
public class CSCapturePanelControlScript : MonoBehaviour
{
	/// <summary>
	/// The shutter and what goes with it, shown from ShowUI until the last photo.
	/// </summary>
	public GameObject m_CaptureUI;
	/// <summary>
	/// The photo choice, one place per photo; shown after the last photo.
	/// </summary>
	public CSSelectPhotoControlScript m_SelectPhoto;
	/// <summary>
	/// A photo scores the run's finish score (0..1), plus m_PreferBonus when the pose shows the
	/// attribute the referee prefers; these are the least scores of EXCELLENT, GREAT and GOOD.
	/// </summary>
	public float[] m_RankScore = new float[] { 0.9f, 0.7f, 0.5f };
	public float m_PreferBonus = 0.2f;

	protected int m_PhotoCount;

	void Awake()
	{
		m_CaptureUI.SetActive(false);
		m_SelectPhoto.gameObject.SetActive(false);
	}

	void Update()
	{
		List<Texture2D> textures = CSScreenShotDataInterface.Instance.TextureList;
		CSSelectPhotoScript[] photos = m_SelectPhoto.m_SelectPhotoScript;
		while (m_PhotoCount < textures.Count && m_PhotoCount < photos.Length)
		{
			SetPhoto(photos[m_PhotoCount], textures[m_PhotoCount]);
			m_PhotoCount++;
			if (m_PhotoCount == photos.Length)
			{
				ShowSelectPhoto();
			}
		}
	}

	public void ShowUI()
	{
		m_CaptureUI.SetActive(true);

		CSFollowCameraScript followCamera = Camera.main.GetComponent<CSFollowCameraScript>();
		if (followCamera)
		{
			followCamera.LockCamera = false;
		}
	}

	void SetPhoto(CSSelectPhotoScript photo, Texture2D texture)
	{
		CSAngelScript angel = GameObject.FindGameObjectWithTag("Angel").GetComponent<CSAngelScript>();
		CSGlobalDefineScript.ATTRIBUTE_TYPE attribute = (CSGlobalDefineScript.ATTRIBUTE_TYPE)angel.PoseIndex;

		photo.SetPhotoType(attribute, GetPhotoRank(attribute), angel.PoseLevelIndex);
		photo.m_Photo.mainTexture = texture;
	}

	CSGlobalDefineScript.PHOTORANK_TYPE GetPhotoRank(CSGlobalDefineScript.ATTRIBUTE_TYPE attribute)
	{
		float score = CSCaptureModeScript.m_FinishScore;
		if (CSDataBaseScript.instance != null)
		{
			CSDataBaseScript.CSRefereeData referee = CSDataBaseScript.instance.GetRefereeData(CSSelectScript.SelectReferee);
			if (referee != null && referee.m_Prefer == attribute)
			{
				score += m_PreferBonus;
			}
		}

		if (score >= m_RankScore[0])
		{
			return CSGlobalDefineScript.PHOTORANK_TYPE.EXCELLENT;
		}
		else if (score >= m_RankScore[1])
		{
			return CSGlobalDefineScript.PHOTORANK_TYPE.GREAT;
		}
		else if (score >= m_RankScore[2])
		{
			return CSGlobalDefineScript.PHOTORANK_TYPE.GOOD;
		}
		return CSGlobalDefineScript.PHOTORANK_TYPE.BAD;
	}

	void ShowSelectPhoto()
	{
		m_CaptureUI.SetActive(false);

		// In the first tutorial run the photo choice is the step after the run.
		if (CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.TUTORIAL_LV1_RUN)
		{
			CSSaveDataScript.m_TutorialStep = CSSaveDataScript.TUTORIALSTEP_TYPE.SELECT_PHOTO;
		}

		m_SelectPhoto.gameObject.SetActive(true);
		m_SelectPhoto.FadeIn();
	}
}
