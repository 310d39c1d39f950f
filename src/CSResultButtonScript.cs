/*
 * Handles the result screen buttons: back to the main menu or stage menu, retry, saving the
 * selected screenshot to the album, and sharing it. A click may first raise a store review prompt;
 * whatever the answer, HandleButtonClicked then runs the action for m_ButtonType. Navigation
 * buttons start a screen fade whose finish callback switches the game module and runs the
 * fade-out. Saving and sharing share the m_IsUpload flag, and OnPostCompleted reports a share
 * result, logs it and adjusts the other buttons.
 */
using UnityEngine;

public class CSResultButtonScript : MonoBehaviour
{
    /// <summary>
    /// Static, so the review prompt appears at most once per run across all result buttons.
    /// </summary>
    static bool s_alreadyAskReview = false;
    
    public enum RESULTBUTTON_TYPE
    {
        STAGEMENU,
        RETRY,
        SAVE,
        FACEBOOK,
        TWRITTER,
        MAINMENU, 
    }

    public RESULTBUTTON_TYPE m_ButtonType;

    public GameObject m_Notification;
    public GameObject m_Root;

    /// <summary>
    /// m_Message, m_MessageError and m_FBUpload hold localization keys that Start replaces with the
    /// localized text; empty keys stay empty.
    /// </summary>
    public string m_Message;
    public string m_MessageError;

    public string m_FBUpload;

    public UIButton m_Retry;
    public UIButton m_Home;

    /// <summary>
    /// Found by the Angel tag on first use and cached for later analytics calls.
    /// </summary>
    protected CSAngelScript m_AngelScript = null;

    /// <summary>
    /// Set once a save or share is under way or done; while set, those buttons ignore clicks. A
    /// failed share clears it again.
    /// </summary>
    protected bool m_IsUpload = false;

    void Start()
    {
        if (!string.IsNullOrEmpty(m_Message))
        {
            m_Message = CSLocalizedStringScript.GetString(m_Message);
        }

        if (!string.IsNullOrEmpty(m_MessageError))
        {
            m_MessageError = CSLocalizedStringScript.GetString(m_MessageError);
        }

        if (!string.IsNullOrEmpty(m_FBUpload))
        {
            m_FBUpload = CSLocalizedStringScript.GetString(m_FBUpload);
        }
    }

	/// <summary>
	/// Removes the share callback that the FACEBOOK branch adds, so a destroyed button is not
	/// called back.
	/// </summary>
	void OnDestroy()
	{
		CSFacebookScript.onPostCompleted -= OnPostCompleted;
	}

    void OnClick()
    {
        // The prompt appears only when no review was recorded, none was asked this run and at
        // least three finishes were saved; with a finished count of 2 the click goes straight to
        // the button action.
        if (!CSSaveDataScript.m_ReviewDone && !s_alreadyAskReview && CSSaveDataScript.m_FinishedCount >= 3)
        {
            // Set before the dialog opens, so another click while it is showing cannot raise a
            // second prompt.
            s_alreadyAskReview = true;
            
            string title = CSLocalizedStringScript.GetString(387);
            string desc = CSLocalizedStringScript.GetString(388);
            string yes = CSLocalizedStringScript.GetString(389);
            string cancel = CSLocalizedStringScript.GetString(390);

            CSEtceteraScript.MessageBox(title, desc, yes, cancel, (isOk) =>
            {
                if (isOk)
                {
                    Debug.Log("Review: " + CSDataBaseScript.instance.m_reviewURL);
                    Application.OpenURL(CSDataBaseScript.instance.m_reviewURL);
                    
                    // Accepting records and saves the review, grants 5 childhood coins and shows a
                    // notification whose callback then runs the button action.
                    CSSaveDataScript.m_ReviewDone = true;
                    CSSaveDataScript.SaveReview();

                    CSSaveDataScript.m_TotalChildhoodCoins += 5;
                    CSSaveDataScript.SaveCoins();
                    
                    CSPanelControllerScript.ShowNotification(CSLocalizedStringScript.GetString(380), null, () =>
                    {
                        HandleButtonClicked();
                    });
                }
                else
                {
                    HandleButtonClicked();
                }
            });
        }
        else
        {
            HandleButtonClicked();
        }
    }
    
    void HandleButtonClicked()
    {
        // Each navigation branch starts a fade only when none is running, so clicks during a
        // transition only hide the sub panel.
        if (m_ButtonType == RESULTBUTTON_TYPE.MAINMENU)
        {
            CSPanelControllerScript.HideSubPanel();

            if (CSFadeUIScript.FadeType == CSFadeUIScript.FADE_TYPE.FADE_NONE)
            {
                // Restores normal time scale so the fade and the next module run at normal speed
                // whatever value it held.
                Time.timeScale = 1f;

                CSFadeUIScript.Instance.SetActive(true);
                CSFadeUIScript.CallFadeIn(FinishForMainMenu, 1f);

                CSAudioManager.PlaySound(2);
            }
        }
        else if (m_ButtonType == RESULTBUTTON_TYPE.STAGEMENU)
        {
            CSPanelControllerScript.HideSubPanel();

            // Going to the stage menu advances the tutorial: PRESS_HOME_BUTTON moves to
            // PRESS_PLAY_SECOND and TUTORIAL_OVER moves to END, each then applied and saved; other
            // steps stay as they are.
            if (CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.PRESS_HOME_BUTTON)
            {
                CSSaveDataScript.m_TutorialStep = CSSaveDataScript.TUTORIALSTEP_TYPE.PRESS_PLAY_SECOND;
                CSTutorialStepScript.ChangeStep();
                CSSaveDataScript.SaveStepTutorial();
            }
            else if (CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.TUTORIAL_OVER)
            {
                CSSaveDataScript.m_TutorialStep = CSSaveDataScript.TUTORIALSTEP_TYPE.END;
                CSTutorialStepScript.ChangeStep();
                CSSaveDataScript.SaveStepTutorial();
            }

            if (CSFadeUIScript.FadeType == CSFadeUIScript.FADE_TYPE.FADE_NONE)
            {
                Time.timeScale = 1f;

                CSFadeUIScript.Instance.SetActive(true);
                CSFadeUIScript.CallFadeIn(FinishForStageMenu, 1f);

                CSAudioManager.PlaySound(2);
            }
        }
        else if (m_ButtonType == RESULTBUTTON_TYPE.RETRY)
        {
            CSPanelControllerScript.HideSubPanel();

            if (CSFadeUIScript.FadeType == CSFadeUIScript.FADE_TYPE.FADE_NONE)
            {
                Time.timeScale = 1f;
                
                CSFadeUIScript.Instance.SetActive(true);
                CSFadeUIScript.CallFadeIn(FinishForRetry, 1f);
                
                CSAudioManager.PlaySound(2);
            }
        }
        else if (m_ButtonType == RESULTBUTTON_TYPE.SAVE)
        {
            CSPanelControllerScript.HideSubPanel();

            // Once an image has been saved, further clicks only hide the sub panel and return with
            // no sound.
            if (m_IsUpload)
            {
                return;
            }

            CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);

            if (m_AngelScript == null)
            {
                m_AngelScript = GameObject.FindGameObjectWithTag("Angel").GetComponent<CSAngelScript>();
            }

            // Logs the pose as the sum of the angel's pose index and pose level index.
            CSFlurryEventHandler.Instance.Photo_Saved(m_AngelScript.PoseIndex + m_AngelScript.PoseLevelIndex);
            
            // On success the button is disabled and the success message shown; on failure
            // m_IsUpload stays false so the player can try again.
            if (CSNativeUtil.SaveImageToAlbum(CSScreenShotDataScript.m_SelectTexture))
            {
                m_IsUpload = true;
                
                UIButton button = GetComponent<UIButton>();
                
                if (button != null)
                {
                    button.isEnabled = false;
                }

                ShowNotification(m_Message);
            }
            else
            {
                ShowNotification(m_MessageError);
            }
        }
        else if (m_ButtonType == RESULTBUTTON_TYPE.FACEBOOK)
        {
            if (m_IsUpload)
            {
                return;
            }
            
            // Set before posting so further clicks are ignored while the upload is in flight;
            // OnPostCompleted later shows the outcome.
            m_IsUpload = true;
            
            CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
            CSFacebookScript.onPostCompleted += OnPostCompleted;
            CSFacebookScript.PostImage(CSScreenShotDataScript.m_SelectTexture, CSDataBaseScript.instance.m_facebookPostMessage);
            
            ShowNotification(m_FBUpload);
        }
        else if (m_ButtonType == RESULTBUTTON_TYPE.TWRITTER)
        {
            if (m_IsUpload)
            {
                return;
            }
            
            m_IsUpload = true;
            
            CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
            
            // No post is made here: the button goes straight to the success path of
            // OnPostCompleted.
            OnPostCompleted(null);
        }
        
        // Branches that returned early skip this click sound.
        CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
    }
    
    void FinishForMainMenu()
    {
        // Removes itself from the fade-in actions so a later fade does not call it again.
        CSFadeUIScript.DestoryFadeInAction(FinishForMainMenu);

        // Both menu finishes load the main menu module and differ only in this flag, false here
        // and true in FinishForStageMenu.
        CSMainMenuControlScript.directOpenStageMenu = false;

        CSModuleSystemInterface.Instance.ChangeModule((int)CSGlobalDefineScript.GAMEMODULE_TYPE.MAINMENU_MODULE);
        
        // Runs the fade-out over 0.5 seconds with no finish callback.
        CSFadeUIScript.CallFadeOut(null, 0.5f);
    }
    
    void FinishForStageMenu()
    {
        CSFadeUIScript.DestoryFadeInAction(FinishForStageMenu);
        
        CSModuleSystemInterface.Instance.ChangeModule((int)CSGlobalDefineScript.GAMEMODULE_TYPE.MAINMENU_MODULE);
        
        CSMainMenuControlScript.directOpenStageMenu = true;

        CSFadeUIScript.CallFadeOut(null, 0.5f);
    }
    
    void FinishForRetry()
    {
        // Retry goes to the item-over module instead of gameplay when the item check reports
        // anything other than ITEMBOTHHAVE.
        if (CSItemOverControlScript.IsItemOver() == CSItemOverControlScript.ITEMOVER_TYPE.ITEMBOTHHAVE)
        {
            CSModuleSystemInterface.Instance.ChangeModule((int)CSGlobalDefineScript.GAMEMODULE_TYPE.GAMEPLAY_MODULE);
        }
        else
        {
            CSModuleSystemInterface.Instance.ChangeModule((int)CSGlobalDefineScript.GAMEMODULE_TYPE.ITEMOVER_MODULE);
        }
        
        // Unlike the menu finishes, the callback is removed after the module change.
        CSFadeUIScript.DestoryFadeInAction(FinishForRetry);
        CSFadeUIScript.CallFadeOut(null, 0.5f);
    }
    
    void OnPostCompleted(string error)
    {
        // A null error counts as success: the upload mission is set and updated and the success
        // message shown.
        if (error == null)
        {
            CSMissionScript.Instance.SetUploadFacebook();
            CSMissionScript.Instance.UpdateMission(true);
            ShowNotification(m_Message);
        }
        else
        {
            // Clearing the flag lets the player share again after an error.
            m_IsUpload = false;
            ShowNotification(m_MessageError);
        }
        
        if (m_AngelScript == null)
        {
            m_AngelScript = GameObject.FindGameObjectWithTag("Angel").GetComponent<CSAngelScript>();
        }

        // The share is logged for both outcomes, with the same pose sum as the save event.
        CSFlurryEventHandler.Instance.Photo_Shared(m_AngelScript.PoseIndex + m_AngelScript.PoseLevelIndex);

        // Whatever the outcome, this button is disabled and Retry and Home, where assigned, are
        // enabled.
        UIButton button = GetComponent<UIButton>();
        
        if (button != null)
        {
            button.isEnabled = false;
        }

        if (m_Retry != null)
        {
            m_Retry.isEnabled = true;
        }

        if (m_Home != null)
        {
            m_Home.isEnabled = true;
        }
    }

    void ShowNotification(string name)
    {
        // Creates the notification as a sibling of m_Root; setting the parent keeps the world
        // transform, so local position and scale are set afterwards, with local Z at -5.
        GameObject go = Instantiate(m_Notification, Vector3.zero, Quaternion.identity) as GameObject;

        go.transform.parent = m_Root.transform.parent;
        go.transform.localPosition = new Vector3(0f, 0f, -5f);
        go.transform.localScale = Vector3.one;

        // DontRequireReceiver avoids an error if the instance has no Show method; the argument is
        // the text to display.
        go.SendMessage("Show", name, SendMessageOptions.DontRequireReceiver);
    }
}
