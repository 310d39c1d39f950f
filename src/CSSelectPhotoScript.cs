/*
 * Handles one selectable photo. SetPhotoType assigns its attribute, rank and pose, and sets the
 * rank badge. OnClick publishes the texture, attribute and rank into static selection fields and
 * saves the photo to the album. It then starts a 1 second fade, and FadeInFinish switches to
 * module 3 when the fade completes. During the SELECT_PHOTO tutorial step, the click also advances
 * the tutorial; otherwise it reports the pick to analytics.
 */
using UnityEngine;

public class CSSelectPhotoScript : MonoBehaviour 
{
    public UITexture m_Photo;
    public UISprite  m_PhotoFrame;
	public CSGlobalDefineScript.ATTRIBUTE_TYPE m_AttributeType;
	public CSGlobalDefineScript.PHOTORANK_TYPE m_PhotoRank;
	public UISprite  m_RankSprite;
	public GameObject m_ShinningObject;
	public int 		   m_PoseIndex;
	
	protected Color m_TextEffectColor = new Color(100/255.0f, 100/255.0f, 100/255.0f, 1.0f);
	
	void OnClick()
	{
        if(m_Photo == null)
        {
            return;
        }
        // A click while a fade runs (the choice already made) does nothing.
        if(CSFadeUIScript.FadeType != CSFadeUIScript.FADE_TYPE.FADE_NONE)
            return;
		
		// The texture is read from the material's _MainTex slot, while SaveForCollect reads
		// mainTexture.
		CSScreenShotDataScript.m_SelectTexture =  m_Photo.material.GetTexture("_MainTex") as Texture2D;
		
		CSSelectScript.m_SelectPhotoAttribute  = m_AttributeType;
		CSSelectScript.m_SelectPhotoRank		   = m_PhotoRank;
		
		this.SaveForCollect();
		
        if(CSFadeUIScript.FadeType == CSFadeUIScript.FADE_TYPE.FADE_NONE)
		    CSFadeUIScript.CallFadeIn(FadeInFinish,1.0f);
		
		if(CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.SELECT_PHOTO)
		{
		    CSSaveDataScript.m_TutorialStep = CSSaveDataScript.TUTORIALSTEP_TYPE.PRESS_HOME_BUTTON;
		    CSTutorialStepScript.ChangeStep(false);
			
			// GetInt returns 0 for a missing key, so the tutorial-end event is sent once, on the
			// first completion.
			if(PlayerPrefs.GetInt("FirstTutorialEnd") == 0)
			{
				PlayerPrefs.SetInt("FirstTutorialEnd",1);
        		CSFlurryEventHandler.Instance.Tutorial01_End();
			}
		}
		else
		{
    		CSAngelScript currentangel = GameObject.FindGameObjectWithTag("Angel").GetComponent<CSAngelScript>();
			CSDataBaseScript.CSRefereeData referee = CSDataBaseScript.instance.GetRefereeData(CSSelectScript.SelectReferee);
			// The pose reported is PoseIndex plus PoseLevelIndex, and the flag is true when
			// PoseIndex equals the referee's preferred attribute as an int.
			CSFlurryEventHandler.Instance.Photo_Pick(m_PhotoRank.ToString() , currentangel.PoseIndex + currentangel.PoseLevelIndex,currentangel.PoseIndex == (int)referee.m_Prefer);
		}
	}
	
	void FadeInFinish()
	{
	    CSModuleSystemInterface.Instance.ChangeModule(3);
	
	    // Unregistering keeps this callback from running again on a later fade-in.
	    CSFadeUIScript.DestoryFadeInAction(FadeInFinish);
	    CSFadeUIScript.CallFadeOut(null,0.5f);
	}
	
	public void SetPhotoType(CSGlobalDefineScript.ATTRIBUTE_TYPE attribute,CSGlobalDefineScript.PHOTORANK_TYPE rank,int poseindex)
	{
	    m_AttributeType = attribute;
        m_PhotoRank   = rank;
		m_PoseIndex   = poseindex;
		
		// Without badge objects, only the three fields above change.
		if(m_RankSprite == null || m_ShinningObject == null)
		{
			return;
		}
		
		m_ShinningObject.SetActive(false);
		
        // EXCELLENT also turns on the shine; GREAT and GOOD set only the sprite, and any other
        // rank hides the badge object.
        if(rank == CSGlobalDefineScript.PHOTORANK_TYPE.EXCELLENT)
		{
            m_RankSprite.spriteName = "UIRank_1";
			m_ShinningObject.SetActive(true);
		}
        else if(rank == CSGlobalDefineScript.PHOTORANK_TYPE.GREAT)
		    m_RankSprite.spriteName = "UIRank_2";
        else if(rank == CSGlobalDefineScript.PHOTORANK_TYPE.GOOD)
		    m_RankSprite.spriteName = "UIRank_3";
		else
		    m_RankSprite.gameObject.SetActive(false);
	}

    /// <summary>
    /// Stores the photo in the album under the currently selected bikini and this photo's pose
    /// index.
    /// </summary>
    public void SaveForCollect()
	{
		Texture2D texturetsave = m_Photo.mainTexture as Texture2D;
		
		CSPhotoAlbumDataScript.SavePhoto(CSSelectScript.m_SelectBikini.m_BikiniType,
									     m_PoseIndex,
										 texturetsave,m_PhotoRank);
	}
}
