/*
 * Handles the pause-menu buttons on the HUD, choosing an action by whether the clicked object's
 * name contains Pause, Replay, Home or Retry, checked in that order. Pause freezes time unless the
 * run has finished, and Replay resumes it. Home and Retry log a stage-end event, restore time,
 * stop the player and start a fade-in. That fade-in's callback changes the module and then fades
 * out. Every click also plays the click sound.
 */
using UnityEngine;

public class CSHUDButtonScript : MonoBehaviour
{
  void OnClick ()
  {
    // Matching is by substring, so a name containing several of the words takes the first one
    // checked.
    if (this.gameObject.name.Contains("Pause"))
    {
      GameObject module = CSModuleSystemInterface.Instance.CurrentModule();
      CSGamePlayModule pModule = module.GetComponent<CSGamePlayModule>();
      // Pause is refused when the current module has no gameplay component or the run is already
      // in its finish state.
      if (pModule != null && pModule.PlayType != CSGamePlayModule.PLAY_TYPE.SLIDING_FINISH )
      {
        CSHUDScript.EnablePause(true);
        Time.timeScale = 0;
      }
    }
    else if (this.gameObject.name.Contains("Replay"))
    {
      CSHUDScript.EnablePause(false);
      Time.timeScale = 1;
    }
    else if (this.gameObject.name.Contains("Home"))
    {
      // Ignored while a fade is running, so repeated taps cannot start a second transition.
      if (CSFadeUIScript.FadeType == CSFadeUIScript.FADE_TYPE.FADE_NONE)
      {
        // The logged stage number is the scene type's distance from SCENE_SEA plus the scene
        // level.
        int stage = CSSelectScript.m_SelectScene.m_SceneType - CSGlobalDefineScript.SCENE_TYPE.SCENE_SEA;
        int stage_level = CSSelectScript.m_SelectScene.m_SceneLevel;

        CSFlurryEventHandler.Instance.Stage_End(stage + stage_level, "PauseHome",
                                                CSSaveDataScript.m_GameplayMaxCombo,
                                                CSSaveDataScript.m_GameplayGold,
                                                CSSaveDataScript.m_GameplayScore);

        Time.timeScale = 1;
        
        CSSlidingScript tSlidingScript = GameObject.FindGameObjectWithTag("GamePlayer").GetComponent<CSSlidingScript>();
        tSlidingScript.Stop();
        
        CSFadeUIScript.Instance.SetActive(true);
        CSFadeUIScript.CallFadeIn(FinishForHome, 1f);
        // Home and Retry therefore play sound 2 followed by the click sound.
        CSAudioManager.PlaySound(2);
      }
    }
    else if (this.gameObject.name.Contains("Retry"))
    {
      if (CSFadeUIScript.FadeType == CSFadeUIScript.FADE_TYPE.FADE_NONE)
      {
        int stage = CSSelectScript.m_SelectScene.m_SceneType - CSGlobalDefineScript.SCENE_TYPE.SCENE_SEA;
        int stage_level = CSSelectScript.m_SelectScene.m_SceneLevel;

        CSFlurryEventHandler.Instance.Stage_End(stage + stage_level, "PauseRetry",
                                                CSSaveDataScript.m_GameplayMaxCombo,
                                                CSSaveDataScript.m_GameplayGold,
                                                CSSaveDataScript.m_GameplayScore);
        Time.timeScale = 1;
        
        CSSlidingScript tSlidingScript = GameObject.FindGameObjectWithTag("GamePlayer").GetComponent<CSSlidingScript>();tSlidingScript.Stop();
                
        CSFadeUIScript.Instance.SetActive(true);
        CSFadeUIScript.CallFadeIn(FinishForRetry, 1f);
        CSAudioManager.PlaySound(2);
      }
    }
    
    CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
  }
  
  //============================================================//
  //for callback function 
  //============================================================//
  void FinishForHome()
  {
    // Removes this callback from the fade-in before the module changes.
    CSFadeUIScript.DestoryFadeInAction(FinishForHome);
    CSModuleSystemInterface.Instance.ChangeModule((int)CSGlobalDefineScript.GAMEMODULE_TYPE.MAINMENU_MODULE);
    CSMainMenuControlScript.directOpenStageMenu = true;
    CSFadeUIScript.CallFadeOut(null, 0.5f);
  }
  
  void FinishForRetry()
  {
    // When the item check returns ITEMBOTHHAVE the game goes straight back to gameplay; otherwise
    // the item-over module opens instead.
    if (CSItemOverControlScript.IsItemOver() == CSItemOverControlScript.ITEMOVER_TYPE.ITEMBOTHHAVE)
    {
      CSModuleSystemInterface.Instance.ChangeModule((int)CSGlobalDefineScript.GAMEMODULE_TYPE.GAMEPLAY_MODULE);
    }
    else
    {
      CSModuleSystemInterface.Instance.ChangeModule((int)CSGlobalDefineScript.GAMEMODULE_TYPE.ITEMOVER_MODULE);
    }
    // In contrast to FinishForHome, the callback is removed here after the module change.
    CSFadeUIScript.DestoryFadeInAction(FinishForRetry);
    CSFadeUIScript.CallFadeOut(null, 0.5f);
  }
}
