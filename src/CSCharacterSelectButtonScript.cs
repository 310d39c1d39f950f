/*
 * Drives the tab buttons of the character select menu (character, bikini, item, swim ring) and the
 * play button. Clicking a tab resets the previously highlighted button's sprite and slides it
 * back. It then highlights this one and stores it in the shared static m_CurrentScript, and may
 * advance a tutorial step. Clicking PLAY first checks items and records analytics, then sets the
 * shared m_IsFade flag and enables this component. Update waits 0.4 seconds before starting the
 * screen fade. When the fade completes, FadeInFinish switches to the gameplay module and destroys
 * the menus.
 */
using UnityEngine;

public class CSCharacterSelectButtonScript : MonoBehaviour 
{
    public enum CHARACTERBUTTON_TYPE
    {
        ANGEL,
		BIKINI,
		ITEM,
        PLAY,
        SWIMRING,
        MAX
    }

    public CHARACTERBUTTON_TYPE	m_ButtonType;
    public UISprite				m_Background;
	public GameObject			m_UIRoot;
	
	protected float 			m_DelayTime;
	/// <summary>
	/// Shared by all buttons, so each click can undo the highlight left by whichever button was
	/// highlighted before.
	/// </summary>
	protected static CSCharacterSelectButtonScript m_CurrentScript;
	
	
	void Start () 
	{
		// Update only serves as the PLAY delay timer, so the component stays disabled until a PLAY
		// click enables it.
		this.enabled = false;
		
	    if(m_ButtonType == CHARACTERBUTTON_TYPE.ANGEL)
		{
		    // The character tab starts highlighted: it gets the highlight sprite, slides 15 units
		    // right, and is recorded as current.
		    m_Background.spriteName = "UIGOUPBK";
			CSCommonFunctionScript.LocalMoveTo(m_Background.transform,
											   m_Background.transform.localPosition + new Vector3(15,0,0),
											   0.75f,
											   Holoville.HOTween.EaseType.EaseOutSine,
											   null);	
		
			m_CurrentScript = this;
		}
		else
		{
			if(m_Background != null)
				m_Background.spriteName = "UIFRAME";
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Example: a click at Time.time 10.0 starts the fade on the first frame at or after 10.4.
		if(Time.time - m_DelayTime >= 0.4f)
		{
			// Disabling again makes this fire once per PLAY click.
			this.enabled = false;
			if(m_ButtonType == CHARACTERBUTTON_TYPE.PLAY)
			{
				CSFadeUIScript.Instance.SetActive(true);
	            CSFadeUIScript.CallFadeIn(FadeInFinish,2.0f);
				CSAudioManager.PlaySound(2);
				CSCallSubPanelScript.m_IsGoToGamePlay = true;
			}
			// Clears the shared flag, so every button accepts clicks again once the fade starts.
			// The fade-type check in OnClick still blocks them while the fade runs.
			m_IsFade = false;
		}
	}
	
	/// <summary>
	/// Static, so while one PLAY delay is pending, clicks on every button are ignored.
	/// </summary>
	protected static bool m_IsFade = false;
	
    void OnClick()
	{
		if(m_IsFade)
			return;
		
		if(CSFadeUIScript.FadeType != CSFadeUIScript.FADE_TYPE.FADE_NONE)
			return;
			
	    // Clicking the button type the menu already shows does nothing, not even the click sound.
	    if(CSCharacterSelectMenuControlScript.m_CurrentButtonType == m_ButtonType)
	        return;

		CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
		
		if(m_ButtonType == CHARACTERBUTTON_TYPE.PLAY)
		{
			//Item Is Over,we will give player a notification 
			CSItemOverControlScript.ITEMOVER_TYPE itemovertype = CSItemOverControlScript.IsItemOver();
			// Only ITEMBOTHHAVE lets play proceed. Any other result shows a notification with
			// localized string 375 and leaves everything else unchanged.
			if(itemovertype != CSItemOverControlScript.ITEMOVER_TYPE.ITEMBOTHHAVE)
			{
				GameObject notification = CSPanelControllerScript.ShowNotification();
				notification.SendMessage("Show",CSLocalizedStringScript.GetString(375),SendMessageOptions.DontRequireReceiver);
				return;
			}
			
			
			CSPanelControllerScript.HideSubPanel();
			if(m_UIRoot)
			    m_UIRoot.SendMessage("MaxButtonMove",m_ButtonType,SendMessageOptions.DontRequireReceiver);
			
			// Starts the 0.4 second delay that Update measures.
			m_DelayTime = Time.time;
			this.enabled = true;
			
			m_IsFade = true;
			
			if(CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.PRESS_PLAY_BUTTON)
			{
				CSSaveDataScript.m_TutorialStep = CSSaveDataScript.TUTORIALSTEP_TYPE.TUTORIAL_LV1_RUN;
				
				CSTutorialStepScript.ChangeStep(true);
				
				// These lookups feed only the log lines and analytics below.
				CSDataBaseScript.CSRefereeData refereedata = CSDataBaseScript.instance.GetRefereeData(CSSelectScript.SelectReferee);
				CSDataBaseScript.CSBikiniData  bikinidata  = CSDataBaseScript.instance.GetBikiniData(CSSelectScript.m_SelectBikini.m_BikiniType);
				
				UnityEngine.Debug.Log("refer type:" + refereedata.m_Prefer);
				UnityEngine.Debug.Log("bikini art value:" + bikinidata.m_BikiniArtValue + 
											 " , createive value:" + bikinidata.m_BikiniCreativeValue +
											 " , moe value:" + bikinidata.m_BikiniMoeValue +
											 " , sexy value:" + bikinidata.m_BikiniSexyValue);
					
				CSGlobalDefineScript.ATTRIBUTE_TYPE bikiniprefertype;
				
				// The dominant attribute must be strictly greater than all three others, and any
				// tie falls to ART. Example: art 3, creative 5, moe 5, sexy 1 has no strict
				// maximum, so it gives ART.
				if((bikinidata.m_BikiniArtValue > bikinidata.m_BikiniCreativeValue)
				&& (bikinidata.m_BikiniArtValue > bikinidata.m_BikiniMoeValue)
				&& (bikinidata.m_BikiniArtValue > bikinidata.m_BikiniSexyValue))
					bikiniprefertype = CSGlobalDefineScript.ATTRIBUTE_TYPE.ART;
				
				else if((bikinidata.m_BikiniCreativeValue > bikinidata.m_BikiniArtValue)
				&& (bikinidata.m_BikiniCreativeValue > bikinidata.m_BikiniMoeValue)
				&& (bikinidata.m_BikiniCreativeValue > bikinidata.m_BikiniSexyValue))
					bikiniprefertype = CSGlobalDefineScript.ATTRIBUTE_TYPE.CREATIVE;
				
				else if((bikinidata.m_BikiniMoeValue > bikinidata.m_BikiniArtValue)
				&& (bikinidata.m_BikiniMoeValue > bikinidata.m_BikiniCreativeValue)
				&& (bikinidata.m_BikiniMoeValue > bikinidata.m_BikiniSexyValue))
					bikiniprefertype = CSGlobalDefineScript.ATTRIBUTE_TYPE.MOE;
				
				else if((bikinidata.m_BikiniSexyValue > bikinidata.m_BikiniArtValue)
				&& (bikinidata.m_BikiniSexyValue > bikinidata.m_BikiniCreativeValue)
				&& (bikinidata.m_BikiniSexyValue > bikinidata.m_BikiniMoeValue))
					bikiniprefertype = CSGlobalDefineScript.ATTRIBUTE_TYPE.SEXY;
				else
					bikiniprefertype = CSGlobalDefineScript.ATTRIBUTE_TYPE.ART;
				
				// The flag is true when the referee's preferred attribute equals the bikini's
				// dominant attribute.
				CSFlurryEventHandler.Instance.SwimSuit_Used((int)CSSelectScript.m_SelectBikini.m_BikiniType,
															refereedata.m_Prefer == bikiniprefertype);
				CSFlurryEventHandler.Instance.SwimRing_Used((int)CSSelectScript.m_SelectSwimring.m_SwimringType);
			}
			else if(CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.PLAY_LV2)
			{
			    // Reaching play at PLAY_LV2 ends the tutorial.
			    CSSaveDataScript.m_TutorialStep = CSSaveDataScript.TUTORIALSTEP_TYPE.TUTORIAL_OVER;
				CSTutorialStepScript.ChangeStep(false);
				
				CSFlurryEventHandler.Instance.Tutorial02_End();
			}
		
		    // Enabled here and disabled again in FadeInFinish, so it spans the whole transition.
		    CSFadeMaskButtonScript.Enable(true);
		}
		else
		{
		    if(m_UIRoot)
			    m_UIRoot.SendMessage("MiniButtonMove",m_ButtonType,SendMessageOptions.DontRequireReceiver);			
			
			// The previous highlight slides back 15 units, undoing the +15 it received when it
			// became current.
			if(m_CurrentScript != null)
			{
				m_CurrentScript.m_Background.spriteName = "UIFRAME";
				CSCommonFunctionScript.LocalMoveTo(m_CurrentScript.m_Background.transform,
											   m_CurrentScript.m_Background.transform.localPosition - new Vector3(15,0,0),
											   0.75f,
											   Holoville.HOTween.EaseType.EaseOutSine,
											   null);
			}
				
			if(m_Background != null)
				m_Background.spriteName = "UIGOUPBK";
				
			// This slides right by the same 15 units, so alternating clicks keep each button
			// within one offset of its start.
			CSCommonFunctionScript.LocalMoveTo(m_Background.transform,
											   m_Background.transform.localPosition + new Vector3(15,0,0),
											   0.75f,
											   Holoville.HOTween.EaseType.EaseOutSine,
											   null);
			
			m_CurrentScript = this;
			
			// Opening the bikini or item store while the tutorial waits on that press advances it
			// to the next step.
			if(m_ButtonType == CHARACTERBUTTON_TYPE.BIKINI)
			{
				if(CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.PRESS_BIKINISTORE)
				{
					CSSaveDataScript.m_TutorialStep = CSSaveDataScript.TUTORIALSTEP_TYPE.RENT_BIKINI;
					CSTutorialStepScript.ChangeStep(true);
				}
				else if(CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.PRESS_BIKINISTORE2)
				{
					CSSaveDataScript.m_TutorialStep = CSSaveDataScript.TUTORIALSTEP_TYPE.SELECT_BIKINIFROMTASK;
					CSTutorialStepScript.ChangeStep(true);
				}
			}
			else if(m_ButtonType == CHARACTERBUTTON_TYPE.ITEM)
			{
				if(CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.PRESS_ITEMSTORE)
				{
				    CSSaveDataScript.m_TutorialStep = CSSaveDataScript.TUTORIALSTEP_TYPE.BUY_SPEEDWING;
					CSTutorialStepScript.ChangeStep(true);
				}
			}
		}
	}
	
	/// <summary>
	/// Runs when the fade-in covers the screen. It unregisters itself so it does not run on a later
	/// fade. It then fades out over 2 seconds and removes both menus by tag.
	/// </summary>
	void FadeInFinish()
	{
        CSModuleSystemInterface.Instance.ChangeModule((int)CSGlobalDefineScript.GAMEMODULE_TYPE.GAMEPLAY_MODULE);
		
    	CSFadeUIScript.DestoryFadeInAction(FadeInFinish);
		CSFadeUIScript.CallFadeOut(null,2.0f);
    
    	GameObject panel = GameObject.FindGameObjectWithTag("CharacterSelectMenu");
	
    	if(panel != null)
	    	GameObject.Destroy(panel);
	    
    	panel = GameObject.FindGameObjectWithTag("StageMenu");
	
    	if(panel != null)
	    	GameObject.Destroy(panel);

		CSFadeMaskButtonScript.Enable(false);
	}
}
