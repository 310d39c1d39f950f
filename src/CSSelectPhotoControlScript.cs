using UnityEngine;

/// <summary>
/// Drives the screen showing three rated snapshots; m_SelectPhotoScript needs at least three
/// entries and each entry needs an m_Photo.
/// </summary>
public class CSSelectPhotoControlScript : MonoBehaviour 
{
    public CSSelectPhotoScript[] m_SelectPhotoScript;
	public UISprite				 m_RefereeFace;
	public UILabel				 m_RefereeDesc;
	
	public UIPanel[]			 m_PhotoRootArray;
	
	public void FadeIn()
	{
		// Each panel starts invisible and fades to full over 1.5 seconds, each one 0.5 seconds
		// after the previous, so with three panels the fades start at 0, 0.5 and 1.0 seconds.
		for(int i = 0;i < m_PhotoRootArray.Length;i++)
		{
			m_PhotoRootArray[i].alpha = 0;
			
			CSCommonFunctionScript.BlendingToOne(m_PhotoRootArray[i],
										 "alpha", 
										 1.5f, 
										 Holoville.HOTween.EaseType.EaseOutSine, 
										 null, 
										 0.5f * i);
										 
        }
		
	    // The referee face and description are only filled when the database exists and has data
	    // for the selected referee; otherwise the previous sprite and text stay.
	    if(CSDataBaseScript.instance != null)
	    {
		    CSDataBaseScript.CSRefereeData refereedata = CSDataBaseScript.instance.GetRefereeData(CSSelectScript.SelectReferee);
			
			if(refereedata != null)
			{
				m_RefereeFace.spriteName = refereedata.m_RefereePhotoName;
				m_RefereeDesc.text       = refereedata.m_RefereeDescCHT;
			}
		}
		
		if(CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.SELECT_PHOTO)
	    {
		    CSTutorialStepScript.ChangeStep(true);
		}
	}
	
	public void FadeOut()
	{
		
	}
	
	void FadeInFinish()
	{
	}
	
	void FadeOutFinish()
	{
	}

    public void SetSelectPhotoAttribute(CSSelectPhotoScript photo1,CSSelectPhotoScript photo2,CSSelectPhotoScript photo3)
    {
        // Copies attribute, rank and pose before the texture, so the rank sprite and shine are set
        // even if the texture copy fails.
        m_SelectPhotoScript[0].SetPhotoType(photo1.m_AttributeType,photo1.m_PhotoRank,photo1.m_PoseIndex);
	    m_SelectPhotoScript[1].SetPhotoType(photo2.m_AttributeType,photo2.m_PhotoRank,photo2.m_PoseIndex);
	    m_SelectPhotoScript[2].SetPhotoType(photo3.m_AttributeType,photo3.m_PhotoRank,photo3.m_PoseIndex);
		
		// The widget is switched off around the texture swap and MarkAsChanged so it is rebuilt
		// with the new texture when switched back on.
		NGUITools.SetActive(m_SelectPhotoScript[0].m_Photo.gameObject, false);
        m_SelectPhotoScript[0].m_Photo.mainTexture = photo1.m_Photo.mainTexture;
		m_SelectPhotoScript[0].m_Photo.MarkAsChanged(); //this is a must to update the texture on the client! otherwise the default texture will always be loaded
		NGUITools.SetActive(m_SelectPhotoScript[0].m_Photo.gameObject, true);		
		
		NGUITools.SetActive(m_SelectPhotoScript[1].m_Photo.gameObject, false);		
		m_SelectPhotoScript[1].m_Photo.mainTexture = photo2.m_Photo.mainTexture;		
		m_SelectPhotoScript[1].m_Photo.MarkAsChanged(); //this is a must to update the texture on the client! otherwise the default texture will always be loaded
		NGUITools.SetActive(m_SelectPhotoScript[1].m_Photo.gameObject, true);
		
		NGUITools.SetActive(m_SelectPhotoScript[2].m_Photo.gameObject, false);
		m_SelectPhotoScript[2].m_Photo.mainTexture = photo3.m_Photo.mainTexture;
        m_SelectPhotoScript[2].m_Photo.MarkAsChanged(); //this is a must to update the texture on the client! otherwise the default texture will always be loaded
		NGUITools.SetActive(m_SelectPhotoScript[2].m_Photo.gameObject, true);
    }
}
