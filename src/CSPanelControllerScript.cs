/*
 * Builds and removes the game's UI panels from prefabs in the Resources "UI/" folder and parents
 * them under one attach root. One scene instance registers itself in a static field during Awake.
 * The static Show and Hide methods forward to its private instance methods, so every static call
 * needs that Awake to have run first. Full panels are kept one per type in instance fields;
 * LoadPanel creates them, and DestroyPanel or DestroyAllPanel2 removes them. Sub-panels take a
 * separate path: only one is current at a time, and LoadPanelCallFadeIn works with Update to fade
 * the old one out before the new one fades in.
 */
using UnityEngine;
using System;

/// <summary>
/// MonoBehaviour that acts as a single-instance panel manager; its static members are the API other
/// scripts call, each forwarding to the instance held in m_This.
/// </summary>
public class CSPanelControllerScript : MonoBehaviour {

	/// <summary>
	/// Registers the instance and clears the current sub-panel before any Start runs. It also
	/// zeroes the attach root's local position so the depth offsets given to panels below are
	/// measured from the root itself.
	/// </summary>
	private void Awake() {
		m_This = this;
		m_CurrentPanel = null;

		m_AttachRoot.transform.localPosition = Vector3.zero;
	}
	
	/// <summary>
	/// Repeats the Awake setup, so right after Start there is no current sub-panel and the root
	/// sits at zero, the same state as right after Awake.
	/// </summary>
	private void Start () {
		m_This = this;
		m_CurrentPanel = null;
		
		m_AttachRoot.transform.localPosition = Vector3.zero;
	}
	
	/// <summary>
	/// Finishes a sub-panel swap. Once m_DeltaTime seconds have passed since LoadPanelCallFadeIn
	/// sent FadeOut to the old panel, the panel now held as current gets FadeIn. Example: a swap
	/// that starts at Time.time 12.0 fires FadeIn on the first frame at or after 12.25 with the
	/// default 0.25, then clears the flag.
	/// </summary>
	private void Update () {
		if (m_IsSubPanelFadeOut) {
			if (Time.time - m_Timer >= m_DeltaTime) {
				// This is null when CallFadeOut ran during the wait; the flag is still cleared, so
				// no fade-in fires later for that swap.
				if (m_CurrentPanel != null)
					m_CurrentPanel.SendMessage ("FadeIn", SendMessageOptions.DontRequireReceiver);
				
				m_IsSubPanelFadeOut = false;
			}
		}
	}

	//////////////////////////////////////////////////
	// private
	//////////////////////////////////////////////////
	
	private void LoadPanelCallFadeIn(CSGlobalDefineScript.PANEL_TYPE type) {
		// Opens a sub-panel by type and replaces whatever sub-panel is current. Only the types in
		// the switch below map to a prefab name; any other type leaves resource empty.
		string name = string.Empty;
		string resource = string.Empty;
		
		switch (type) {
		case CSGlobalDefineScript.PANEL_TYPE.SETTING_PANEL :
			resource = m_SettingPanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.MISSION_PANEL :
			resource = m_MissionPanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.CREDIT_PANEL :
			resource = m_CreditPanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.BIKINISTORE_PANEL :
			resource = m_BikiniStorePanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.SWIMRINGSTORE_PANEL :
			resource = m_SwimringStorePanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.ITEMSTORE_PANEL :
			resource = m_ItemStorePanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.REFEREE_PANEL :
			resource = m_RefereePanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.IAP_PANEL :
			resource = m_IAPPanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.TUTORIAL_PANEL :
			resource = m_TutorialName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.TUTORIALHINT_PANEL :
			resource = m_TutorialHintName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.LOGINREWARD_PANEL :
			resource = m_LoginRewardName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.FACEBOOK_PANEL :
			resource = m_FacebookPanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.IAPCOIN_PANEL :
			resource = m_IAPCoinPanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.ITEMOVER_PANEL :
			resource = m_ItemOverPanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.INVITE_PANEL :
			resource = m_InvitePanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.GIFT_PANEL :
			resource = m_GiftPanelName;
			break;
		}		
		
		// Unity names an instantiated clone after its prefab with "(Clone)" appended, so a
		// substring match finds a request for the panel already current and ignores it. An empty
		// resource is contained in every name, so an unmapped type also returns here whenever some
		// panel is current.
		if (m_CurrentPanel != null) {
			if (m_CurrentPanel.name.Contains(resource))
				return;
		}

		name = "UI/" + resource;
		
		// When a panel is already current, the old one is only told to FadeOut, and Update fires
		// the new one's FadeIn later through the flag and timer. The controller drops its
		// reference to the old panel and never destroys it itself.
		if (m_CurrentPanel != null) {
			m_CurrentPanel.SendMessage ("FadeOut", SendMessageOptions.DontRequireReceiver);
			m_IsSubPanelFadeOut = true;
			m_Timer = Time.time;
		}
		
		GameObject prefab = Resources.Load(name, typeof(GameObject)) as GameObject;
		GameObject panel = (GameObject) Instantiate (prefab, Vector3.zero, Quaternion.identity);
		
		if (panel != null) {
			panel.transform.parent = m_AttachRoot.transform;
			// Sub-panels sit at local z 0. Full panels use 50, the backgrounds 70 and 100, the
			// accessory panel 10 and notifications -20, so each kind keeps its own depth under the
			// root.
			panel.transform.localPosition = Vector3.zero;
			panel.transform.localScale = Vector3.one;
			
			// With no old panel to wait for, the new one fades in at once; otherwise its FadeIn
			// waits for Update.
			if (m_CurrentPanel == null) {
				panel.SendMessage ("FadeIn", SendMessageOptions.DontRequireReceiver);
			}
			
			// This is assigned before Update's delay runs out, so the deferred FadeIn reaches this
			// new panel and not the old one.
			m_CurrentPanel = panel;
		} else {
			m_CurrentPanel = null;
		}
	}
	
	/// <summary>
	/// Creates a full panel of the given type, stores it in that type's instance field and returns
	/// it. It returns null without loading anything when no attach root is set or the type is not
	/// one of the thirteen listed here. Sub-panel types such as SETTING_PANEL go through
	/// LoadPanelCallFadeIn instead.
	/// </summary>
	private GameObject LoadPanel(CSGlobalDefineScript.PANEL_TYPE type) {
		if (m_AttachRoot == null)
			return null;														
		
		string name = string.Empty;
		
		switch (type) {
		case CSGlobalDefineScript.PANEL_TYPE.MAINMENU_PANEL :
			name = "UI/" + m_MainMenuPanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.HUD :
			name = "UI/" + m_HUDName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.CAPTURE_PANEL :
			name = "UI/" + m_UICapturePanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.RESULT_PANEL :
			name = "UI/" + m_ResultPanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.FAIL_PANEL :
			name = "UI/" + m_FailPanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.TAKEPICTURETUTORIAL_PANEL :
			name = "UI/" + m_TakePictureTutorialPanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.ITEMOVER_PANEL :
			name = "UI/" + m_ItemOverPanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.TUTORIALSTEP_PANEL :
			name = "UI/" + m_TutorialStepPanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.LOGIN_PANEL :
			name = "UI/" + m_LoginPanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.SHOPPING_PANEL :
			name = "UI/" + m_ShoppingPanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.COLLECT_PANEL :
			name = "UI/" + m_CollectPanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.THEME_PANEL :
			name = "UI/" + m_ThemePanelName;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.LEVEL_PANEL :
			name = "UI/" + m_LevelPanelName;
			break;
		default :
			return null;
		}																						
		
		// A panel of this type still shown is destroyed first, so no copy is left unreachable.
		DestroyPanel (type);
		GameObject prefab = Resources.Load(name, typeof(GameObject)) as GameObject;
		GameObject panel = (GameObject) Instantiate (prefab, Vector3.zero, Quaternion.identity);
		
		if (panel != null) {
			panel.transform.parent = m_AttachRoot.transform;
			// Full panels sit 50 units along the root's local z.
			panel.transform.localPosition = Vector3.forward * 50;
			panel.transform.localScale = Vector3.one;
		}
		
		// The field is written even when the panel is null, so ReturnPanel and DestroyPanel always
		// see the result of the latest load.
		switch (type) {
		case CSGlobalDefineScript.PANEL_TYPE.MAINMENU_PANEL :
			m_MainMenuPanelInstance = panel;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.HUD :
			m_HUDInstance = panel;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.CAPTURE_PANEL :
			m_UICapturePanelInstance = panel;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.RESULT_PANEL :
			m_ResultPanelInstance = panel;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.FAIL_PANEL :
			m_FailPanelInstance = panel;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.TAKEPICTURETUTORIAL_PANEL :
			m_TakePictureTutorialPanelInstance = panel;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.ITEMOVER_PANEL :
			m_ItemOverPanelInstance = panel;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.TUTORIALSTEP_PANEL :
			m_TutorialStepPanelInstance = panel;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.LOGIN_PANEL :
			m_LoginPanelInstance = panel;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.SHOPPING_PANEL :
			m_ShoppingPanelInstance = panel;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.COLLECT_PANEL :
			m_CollectPanelInstance = panel;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.THEME_PANEL :
			m_ThemePanelInstance = panel;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.LEVEL_PANEL :
			m_LevelPanelInstance = panel;
			break;
		}
		
		return panel;
	}
	
	/// <summary>
	/// Runs through DestroyAllPanel. It first fades out the current sub-panel, then destroys each
	/// tracked full panel except the login panel and nulls its field. Backgrounds, the accessory
	/// panel and notifications stay in place. Once the references are gone, it asks Unity to unload
	/// unused assets and forces a garbage collection.
	/// </summary>
	private void DestroyAllPanel2() {
		HideSubPanel ();
		
		if (m_MainMenuPanelInstance != null) {
			Destroy (m_MainMenuPanelInstance);
			m_MainMenuPanelInstance = null;
		}
		
		if (m_HUDInstance != null) {
			Destroy (m_HUDInstance);
			m_HUDInstance = null;
		}
		
		if (m_UICapturePanelInstance != null) {
			Destroy (m_UICapturePanelInstance);
			m_UICapturePanelInstance = null;
		}
		
		if (m_ResultPanelInstance != null) {
			Destroy (m_ResultPanelInstance);
			m_ResultPanelInstance = null;
		}
		
		if (m_FailPanelInstance != null) {
			Destroy (m_FailPanelInstance);
			m_FailPanelInstance = null;
		}			
		
		if (m_ItemOverPanelInstance != null) {
			Destroy (m_ItemOverPanelInstance);
			m_ItemOverPanelInstance = null;
		}							
		
		if (m_TakePictureTutorialPanelInstance != null) {
			Destroy (m_TakePictureTutorialPanelInstance);
			m_TakePictureTutorialPanelInstance = null;
		}
		
		if (m_TutorialStepPanelInstance != null) {
			Destroy (m_TutorialStepPanelInstance);
			m_TutorialStepPanelInstance = null;
		}							
		
		if (m_ShoppingPanelInstance != null) {
			Destroy (m_ShoppingPanelInstance);
			m_ShoppingPanelInstance = null;
		}
		
		if (m_CollectPanelInstance != null) {
			Destroy (m_CollectPanelInstance);
			m_CollectPanelInstance = null;
		}
		
		if (m_ThemePanelInstance != null) {
			Destroy (m_ThemePanelInstance);
			m_ThemePanelInstance = null;
		}
		
		if (m_LevelPanelInstance != null) {
			Destroy (m_LevelPanelInstance);
			m_LevelPanelInstance = null;
		}
		
		Resources.UnloadUnusedAssets ();
		System.GC.Collect();
	}
	
	/// <summary>
	/// Removes the one full panel of the given type. The field is cleared before Destroy, so
	/// ReturnPanel gives null for this type from here on.
	/// </summary>
	private void DestroyPanel(CSGlobalDefineScript.PANEL_TYPE type) {
		GameObject instance = null;
		
		switch (type) {
		case CSGlobalDefineScript.PANEL_TYPE.MAINMENU_PANEL :
			instance = m_MainMenuPanelInstance;
			m_MainMenuPanelInstance = null;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.HUD :
			instance = m_HUDInstance;
			m_HUDInstance = null;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.CAPTURE_PANEL :
			instance = m_UICapturePanelInstance;
			m_UICapturePanelInstance = null;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.RESULT_PANEL :
			instance = m_ResultPanelInstance;
			m_ResultPanelInstance = null;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.FAIL_PANEL :
			instance = m_FailPanelInstance;
			m_FailPanelInstance = null;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.ITEMOVER_PANEL :
			instance = m_ItemOverPanelInstance;
			m_ItemOverPanelInstance = null;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.TAKEPICTURETUTORIAL_PANEL :
			instance = m_TakePictureTutorialPanelInstance;
			m_TakePictureTutorialPanelInstance = null;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.TUTORIALSTEP_PANEL :
			instance = m_TutorialStepPanelInstance;
			m_TutorialStepPanelInstance = null;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.LOGIN_PANEL :
			instance = m_LoginPanelInstance;
			m_LoginPanelInstance = null;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.SHOPPING_PANEL :
			instance = m_ShoppingPanelInstance;
			m_ShoppingPanelInstance = null;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.COLLECT_PANEL :
			instance = m_CollectPanelInstance;
			m_CollectPanelInstance = null;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.THEME_PANEL :
			instance = m_ThemePanelInstance;
			m_ThemePanelInstance = null;
			break;
		case CSGlobalDefineScript.PANEL_TYPE.LEVEL_PANEL :
			instance = m_LevelPanelInstance;
			m_LevelPanelInstance = null;
			break;
		}
		
		// If nothing was shown, or the type has no field here, the method returns without the
		// costly asset unload and collection.
		if (instance == null)
			return;
		
		Destroy (instance);
		Resources.UnloadUnusedAssets ();
		System.GC.Collect();
	}
	
	/// <summary>
	/// Sends FadeOut to the current sub-panel and forgets it; the panel object itself is not
	/// destroyed here. With nothing current, this does nothing.
	/// </summary>
	private void CallFadeOut() {
		if (m_CurrentPanel != null) {
			m_CurrentPanel.SendMessage ("FadeOut", SendMessageOptions.DontRequireReceiver);
			m_CurrentPanel = null;
		}
	}
	
	/// <summary>
	/// Looks up the live instance of a full panel. Sub-panel, background and notification types
	/// give null, and so does a panel that is not yet shown or already hidden.
	/// </summary>
	private GameObject ReturnPanel(CSGlobalDefineScript.PANEL_TYPE type) {
		switch (type) {
		case CSGlobalDefineScript.PANEL_TYPE.MAINMENU_PANEL:
			return m_MainMenuPanelInstance;
		case CSGlobalDefineScript.PANEL_TYPE.HUD:
			return m_HUDInstance;
		case CSGlobalDefineScript.PANEL_TYPE.CAPTURE_PANEL:
			return m_UICapturePanelInstance;
		case CSGlobalDefineScript.PANEL_TYPE.RESULT_PANEL:
			return m_ResultPanelInstance;
		case CSGlobalDefineScript.PANEL_TYPE.FAIL_PANEL:
			return m_FailPanelInstance;
		case CSGlobalDefineScript.PANEL_TYPE.ITEMOVER_PANEL:
			return m_ItemOverPanelInstance;
		case CSGlobalDefineScript.PANEL_TYPE.TAKEPICTURETUTORIAL_PANEL:
			return m_TakePictureTutorialPanelInstance;
		case CSGlobalDefineScript.PANEL_TYPE.TUTORIALSTEP_PANEL:
			return m_TutorialStepPanelInstance;
		case CSGlobalDefineScript.PANEL_TYPE.LOGIN_PANEL:
			return m_LoginPanelInstance;
		case CSGlobalDefineScript.PANEL_TYPE.SHOPPING_PANEL:
			return m_ShoppingPanelInstance;
		case CSGlobalDefineScript.PANEL_TYPE.COLLECT_PANEL:
			return m_CollectPanelInstance;
		case CSGlobalDefineScript.PANEL_TYPE.THEME_PANEL:
			return m_ThemePanelInstance;
		case CSGlobalDefineScript.PANEL_TYPE.LEVEL_PANEL:
			return m_LevelPanelInstance;
		}	
		
		return null;
	}
	
	/// <summary>
	/// Replaces any earlier logo background with a fresh one at local z 70 and tells it to FadeIn.
	/// That message is sent without DontRequireReceiver, so the prefab needs a FadeIn receiver or
	/// Unity logs an error.
	/// </summary>
	private GameObject ShowGameLogoBG2() {
		if (m_GameLogoBGInstance != null)
			Destroy (m_GameLogoBGInstance);
		
		GameObject prefab = Resources.Load("UI/GameLogoBG", typeof(GameObject)) as GameObject;
		
		m_GameLogoBGInstance = (GameObject) Instantiate (prefab, Vector3.zero, Quaternion.identity);
		
		if (m_GameLogoBGInstance != null) {
			m_GameLogoBGInstance.transform.parent = m_AttachRoot.transform;
			m_GameLogoBGInstance.transform.localPosition = Vector3.forward * 70;
			m_GameLogoBGInstance.transform.localScale = Vector3.one;
		}
		
		m_GameLogoBGInstance.SendMessage ("FadeIn");
		
		return m_GameLogoBGInstance;
	}
	
	/// <summary>
	/// Unlike the other Hide methods, this one only sends FadeOut and drops the reference; it does
	/// not call Destroy on the background.
	/// </summary>
	private void HideGameLogoBG2() {
		if (m_GameLogoBGInstance != null) {
			m_GameLogoBGInstance.SendMessage ("FadeOut");
			m_GameLogoBGInstance = null;
		}
	}
	
	/// <summary>
	/// Follows the same replace-then-create pattern as the backgrounds, at local z 10, and sends no
	/// fade message.
	/// </summary>
	private GameObject ShowAccessoryButtonPanel2() {
		if (m_AccessoryButtonPanelInstance != null)
			Destroy (m_AccessoryButtonPanelInstance);
		
		GameObject prefab = Resources.Load("UI/AccessoryButtonPanel", typeof(GameObject)) as GameObject;
		
		m_AccessoryButtonPanelInstance = (GameObject) Instantiate (prefab, Vector3.zero, Quaternion.identity);
		
		if (m_AccessoryButtonPanelInstance != null) {
			m_AccessoryButtonPanelInstance.transform.parent = m_AttachRoot.transform;
			m_AccessoryButtonPanelInstance.transform.localPosition = Vector3.forward * 10;
			m_AccessoryButtonPanelInstance.transform.localScale = Vector3.one;
		}
		
		return m_AccessoryButtonPanelInstance;
	}
	
	private void HideAccessoryButtonPanel2() {
		if (m_AccessoryButtonPanelInstance != null) {
			Destroy (m_AccessoryButtonPanelInstance);
			
			m_AccessoryButtonPanelInstance = null;
		}
	}
	
	/// <summary>
	/// Each call makes a new notification that is not tracked, so several can exist at once and
	/// this controller never removes them. A null parent falls back to the attach root.
	/// </summary>
	private GameObject ShowNotificationPanel2(Transform parent) {
		GameObject prefab = Resources.Load("UI/NotificationPanel", typeof(GameObject)) as GameObject;
		GameObject panel = (GameObject) Instantiate (prefab, Vector3.zero, Quaternion.identity);
		
		if (panel != null) {
			if (parent == null) {
				panel.transform.parent = m_AttachRoot.transform;
			} else {
				panel.transform.parent = parent;
			}
			
			panel.transform.localPosition = Vector3.forward * -20;
			panel.transform.localScale = Vector3.one;
		}
		
		return panel;
	}
	
	/// <summary>
	/// Replaces any earlier menu background with a new one at local z 100; unlike the logo
	/// background, HideGameMenuBG2 destroys it outright.
	/// </summary>
	private GameObject ShowGameMenuBG2() {
		if (m_GameMenuBGInstance != null)
			Destroy (m_GameMenuBGInstance);
		
		GameObject prefab = Resources.Load("UI/GameMenuBG", typeof(GameObject)) as GameObject;
		
		m_GameMenuBGInstance = (GameObject) Instantiate (prefab, Vector3.zero, Quaternion.identity);
		
		if (m_GameMenuBGInstance != null) {
			m_GameMenuBGInstance.transform.parent = m_AttachRoot.transform;
			m_GameMenuBGInstance.transform.localPosition = Vector3.forward * 100;
			m_GameMenuBGInstance.transform.localScale = Vector3.one;
		}
		
		return m_GameMenuBGInstance;
	}
	
	private void HideGameMenuBG2() {
		if (m_GameMenuBGInstance != null) {
			Destroy (m_GameMenuBGInstance);
			m_GameMenuBGInstance = null;
		}
	}	
	
	//////////////////////////////////////////////////
	// public
	//////////////////////////////////////////////////
	
	public static GameObject GetCurrentPanel() {
		// Static view of the current sub-panel; it is null when none is shown or after
		// HideSubPanel.
		return CurrentPanel;
	}
	
	public static void ShowSubPanel(CSGlobalDefineScript.PANEL_TYPE type) {
		// Like every static member below that touches panels, this dereferences m_This, so it must
		// not run before the controller's Awake.
		m_This.LoadPanelCallFadeIn (type);
	}
	
	public static void HideSubPanel() {
		m_This.CallFadeOut ();
	}
	
	public static GameObject GetPanel(CSGlobalDefineScript.PANEL_TYPE type) {
		return m_This.ReturnPanel (type);
	}
	
	public static GameObject ShowLogin() {
		// Each Show method of this kind reloads its panel. Any shown copy is destroyed, and a new
		// one is returned, or null when LoadPanel refuses the load.
		return m_This.LoadPanel (CSGlobalDefineScript.PANEL_TYPE.LOGIN_PANEL);
	}
	
	public static void HideLogin() {
		m_This.DestroyPanel (CSGlobalDefineScript.PANEL_TYPE.LOGIN_PANEL);
	}
	
	public static GameObject ShowCollect() {
		return m_This.LoadPanel (CSGlobalDefineScript.PANEL_TYPE.COLLECT_PANEL);
	}
	
	public static void HideCollect() {
		m_This.DestroyPanel (CSGlobalDefineScript.PANEL_TYPE.COLLECT_PANEL);
	}
	
	public static GameObject ShowShopping() {
		return m_This.LoadPanel (CSGlobalDefineScript.PANEL_TYPE.SHOPPING_PANEL);
	}
	
	public static void HideShopping() {
		m_This.DestroyPanel (CSGlobalDefineScript.PANEL_TYPE.SHOPPING_PANEL);
	}
	
	public static GameObject ShowTheme() {
		return m_This.LoadPanel (CSGlobalDefineScript.PANEL_TYPE.THEME_PANEL);
	}
	
	public static void HideTheme() {
		m_This.DestroyPanel (CSGlobalDefineScript.PANEL_TYPE.THEME_PANEL);
	}
	
	public static GameObject ShowLevel() {
		return m_This.LoadPanel (CSGlobalDefineScript.PANEL_TYPE.LEVEL_PANEL);
	}
	
	public static void HideLevel() {
		m_This.DestroyPanel (CSGlobalDefineScript.PANEL_TYPE.LEVEL_PANEL);
	}
	
	public static GameObject ShowTutorialStep() {
		return m_This.LoadPanel (CSGlobalDefineScript.PANEL_TYPE.TUTORIALSTEP_PANEL);
	}
	
	public static void HideTutorialStep() {
		m_This.DestroyPanel (CSGlobalDefineScript.PANEL_TYPE.TUTORIALSTEP_PANEL);
	}
	
	public static GameObject ShowMainMenu() {
		return m_This.LoadPanel (CSGlobalDefineScript.PANEL_TYPE.MAINMENU_PANEL);
	}
	
	public static void HideMainMenu() {
		m_This.DestroyPanel (CSGlobalDefineScript.PANEL_TYPE.MAINMENU_PANEL);
	}
	
	public static GameObject ShowHUD() {
		return m_This.LoadPanel (CSGlobalDefineScript.PANEL_TYPE.HUD);
	}
	
	public static void HideHUD() {
		m_This.DestroyPanel (CSGlobalDefineScript.PANEL_TYPE.HUD);
	}						
	
	public static GameObject ShowCapture() {
		return m_This.LoadPanel (CSGlobalDefineScript.PANEL_TYPE.CAPTURE_PANEL);
	}
	
	public static void HideCapture() {
		m_This.DestroyPanel (CSGlobalDefineScript.PANEL_TYPE.CAPTURE_PANEL);
	}			
	
	public static GameObject ShowResult() {
		return m_This.LoadPanel (CSGlobalDefineScript.PANEL_TYPE.RESULT_PANEL);
	}
	
	public static void HideResult() {
		m_This.DestroyPanel (CSGlobalDefineScript.PANEL_TYPE.RESULT_PANEL);
	}						
	
	public static GameObject ShowFail() {
		return m_This.LoadPanel (CSGlobalDefineScript.PANEL_TYPE.FAIL_PANEL);
	}
	
	public static void HideFail() {
		m_This.DestroyPanel (CSGlobalDefineScript.PANEL_TYPE.FAIL_PANEL);
	}				
	
	public static GameObject ShowItemOver() {
		return m_This.LoadPanel (CSGlobalDefineScript.PANEL_TYPE.ITEMOVER_PANEL);
	}
	
	public static void HideItemOver() {
		m_This.DestroyPanel (CSGlobalDefineScript.PANEL_TYPE.ITEMOVER_PANEL);
	}	
	
	public static GameObject ShowGameLogoBG() {
		return m_This.ShowGameLogoBG2 ();
	}
	
	public static void HideGameLogoBG() {
		m_This.HideGameLogoBG2 ();
	}	
	
	public static GameObject ShowGameMenuBG() {
		return m_This.ShowGameMenuBG2 ();
	}
	
	public static void HideGameMenuBG() {
		m_This.HideGameMenuBG2 ();
	}				
	
	public static GameObject ShowAccessoryButtonPanel() {
		return m_This.ShowAccessoryButtonPanel2 ();
	}
	
	public static void HideAccessoryButtonPanel() {
		m_This.HideAccessoryButtonPanel2 ();
	}			
	
	/// <summary>
	/// Returns the new notification so the caller can send it messages of its own.
	/// </summary>
	public static GameObject ShowNotification() {
		return m_This.ShowNotificationPanel2 (null);
	}
	
	/// <summary>
	/// The new instance gets "Show" with the text, and nothing fails if it has no receiver for it.
	/// </summary>
	public static void ShowNotification(string message) {
		GameObject instance = m_This.ShowNotificationPanel2 (null);
		
		instance.SendMessage ("Show", message, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Adds a parent transform and a callback, both passed on through SendMessage: Show goes first,
	/// then SetCallback.
	/// </summary>
	public static void ShowNotification(string message, Transform parent, Action callback) {
		GameObject instance = m_This.ShowNotificationPanel2 (parent);
		
		instance.SendMessage ("Show", message, SendMessageOptions.DontRequireReceiver);
		instance.SendMessage ("SetCallback", callback, SendMessageOptions.DontRequireReceiver);
	}
	
	public static GameObject ShowTakePictureTutorial() {
		return m_This.LoadPanel (CSGlobalDefineScript.PANEL_TYPE.TAKEPICTURETUTORIAL_PANEL);
	}
	
	public static void HideTakePictureTutorial() {
		m_This.DestroyPanel (CSGlobalDefineScript.PANEL_TYPE.TAKEPICTURETUTORIAL_PANEL);
	}
	
	/// <summary>
	/// A closing sub-panel brings back the main menu that its FadeIn slid out, unless another
	/// sub-panel has taken its place.
	/// </summary>
	public static void FadeInMainMenuBehind() {
		// Both conditions read static state. m_CurrentPanel is null after HideSubPanel, and
		// m_MenuType is only written through the public MenuType setter, never elsewhere in this
		// class.
		if (m_CurrentPanel == null && (m_MenuType == MENU_TYPE.NONE || m_MenuType == MENU_TYPE.MAIN_MENU))
			CSMainMenuControlScript.instance.SendMessage ("FadeIn");
	}
	
	public static void DestroyAllPanel() {
		m_This.DestroyAllPanel2 ();
	}				
	
	/// <summary>
	/// Checks a coin balance against a price. When the balance is short, it opens a purchase
	/// sub-panel and a notification with a localized message, then returns false. ischildhood picks
	/// m_TotalChildhoodCoins with IAP_PANEL; otherwise m_TotalCoins is checked with IAPCOIN_PANEL.
	/// Example: a balance of 100 passes a price of 100 and fails a price of 101.
	/// </summary>
	public static bool CheckCoinEnoughToBuySomething(int price, bool ischildhood) {
		if (ischildhood) {
			if (CSSaveDataScript.m_TotalChildhoodCoins < price) {
				
				ShowSubPanel(CSGlobalDefineScript.PANEL_TYPE.IAP_PANEL);
				
				GameObject noticeInstance = CSPanelControllerScript.ShowNotification();
				
				noticeInstance.SendMessage ("Show", CSLocalizedStringScript.GetString(491), SendMessageOptions.DontRequireReceiver);
				
				return false;
			}
		} else {
			if (CSSaveDataScript.m_TotalCoins < price) {
				
				ShowSubPanel(CSGlobalDefineScript.PANEL_TYPE.IAPCOIN_PANEL);
				
				GameObject noticeInstance = CSPanelControllerScript.ShowNotification();
				
				noticeInstance.SendMessage ("Show", CSLocalizedStringScript.GetString(490), SendMessageOptions.DontRequireReceiver);
				
				return false;
			}	
		}
		
		return true;
	}

	/// <summary>
	/// Reward popups are parented to the object tagged UIAnchor, not to m_AttachRoot, sit at local
	/// z -15, and are not tracked here. The three values go to Show in one ArrayList in the order
	/// sprite name, count, item name, so the receiver must read them by that index order.
	/// </summary>
	public static void ShowRewardNotification(string spritename, int count, string itemName) {

		UnityEngine.Object prefab = Resources.Load("UI/RewardNotification");							 
		GameObject instance = (GameObject) Instantiate(prefab);
		
		instance.transform.parent = GameObject.FindGameObjectWithTag("UIAnchor").transform;
		instance.transform.localPosition = new Vector3(0,0,-15);
		instance.transform.localScale = Vector3.one;

		System.Collections.ArrayList strlist = new System.Collections.ArrayList();
		strlist.Add(spritename);
		strlist.Add(count);
		strlist.Add(itemName);
		
		instance.SendMessage("Show", strlist, SendMessageOptions.DontRequireReceiver);			
	}
	
	/// <summary>
	/// Single-sprite variant with the same placement; Show gets the bare sprite name.
	/// </summary>
	public static void ShowRewardNotification(string spritename) {
		
		UnityEngine.Object prefab = Resources.Load("UI/RewardNotification");							 
		GameObject instance = (GameObject) Instantiate(prefab);
		
		instance.transform.parent = GameObject.FindGameObjectWithTag("UIAnchor").transform;
		instance.transform.localPosition = new Vector3(0,0,-15);
		instance.transform.localScale = Vector3.one;
		
		instance.SendMessage("Show", spritename, SendMessageOptions.DontRequireReceiver);			
	}

	//////////////////////////////////////////////////
	// public variable
	//////////////////////////////////////////////////
	
	public GameObject m_AttachRoot;
	
	/// <summary>
	/// Resource names, each loaded as "UI/" plus the name. They are public, so they are serialized
	/// and set per scene object.
	/// </summary>
	public string m_MainMenuPanelName;
	public string m_HUDName;
	public string m_UICapturePanelName;
	public string m_ResultPanelName;
	public string m_FailPanelName;
	public string m_SettingPanelName;
	public string m_MissionPanelName;
	public string m_CreditPanelName;
	public string m_BikiniStorePanelName;
	public string m_SwimringStorePanelName;
	public string m_ItemStorePanelName;
	public string m_RefereePanelName;
	public string m_IAPPanelName;
	public string m_TutorialName;
	public string m_TutorialHintName;
	public string m_LoginRewardName;
	public string m_CollectPanelName;
	public string m_FacebookPanelName;
	public string m_TakePictureTutorialPanelName;
	public string m_IAPCoinPanelName;
	public string m_ItemOverPanelName;
	public string m_TutorialStepPanelName;
	public string m_LoginPanelName;
	public string m_ShoppingPanelName;
	public string m_ThemePanelName;
	public string m_LevelPanelName;
	public string m_InvitePanelName;
	public string m_GiftPanelName;

	//////////////////////////////////////////////////
	// protected variable
	//////////////////////////////////////////////////
	
	protected GameObject m_MainMenuPanelInstance;
	/// <summary>
	/// Live full-panel instances, one per type. LoadPanel fills them, and DestroyPanel or
	/// DestroyAllPanel2 clears them.
	/// </summary>
	protected GameObject m_HUDInstance;
	protected GameObject m_UICapturePanelInstance;
	protected GameObject m_ResultPanelInstance;
	protected GameObject m_FailPanelInstance;
	protected GameObject m_GameLogoBGInstance;
	protected GameObject m_GameMenuBGInstance;
	protected GameObject m_AccessoryButtonPanelInstance;
	protected GameObject m_NotificationPanelInstance;
	protected GameObject m_TakePictureTutorialPanelInstance;
	protected GameObject m_ItemOverPanelInstance;
	protected GameObject m_TutorialStepPanelInstance;
	
	protected GameObject m_LoginPanelInstance;
	protected GameObject m_ShoppingPanelInstance;
	protected GameObject m_CollectPanelInstance;
	protected GameObject m_ThemePanelInstance;
	protected GameObject m_LevelPanelInstance;

	/// <summary>
	/// Static so the static API can read it. LoadPanelCallFadeIn, CallFadeOut, Update and
	/// FadeInMainMenuBehind all share it.
	/// </summary>
	protected static GameObject m_CurrentPanel;

	/// <summary>
	/// This value is only stored and returned through IsMenuFading; nothing in this class reads it
	/// otherwise.
	/// </summary>
	protected static bool m_IsMenuFading;
	protected static MENU_TYPE m_MenuType;			
	protected static CSPanelControllerScript m_This = null;

	/// <summary>
	/// Swap state. The flag marks a pending deferred FadeIn, m_Timer holds the Time.time when the
	/// old panel was told to fade out, and m_DeltaTime is the wait in seconds.
	/// </summary>
	protected bool m_IsSubPanelFadeOut = false;
	protected float m_Timer = 0.0f;
	protected float m_DeltaTime = 0.25f;
	
	//////////////////////////////////////////////////
	// public property
	//////////////////////////////////////////////////
	
	public static GameObject CurrentPanel {
		get {
			return m_CurrentPanel;
		}
	}

	public static bool IsMenuFading {
		get {
			return m_IsMenuFading;
		}
		set {
			m_IsMenuFading = value;
		}
	}	

	public static MENU_TYPE MenuType
	{
		get
		{
			return m_MenuType;
		}
		set
		{
			m_MenuType = value;
		}			
	}
	
	//////////////////////////////////////////////////
	// public enum
	//////////////////////////////////////////////////
	
	public enum MENU_TYPE
	{
		/// <summary>
		/// FadeInMainMenuBehind tests only NONE and MAIN_MENU; no other value is checked in this
		/// class.
		/// </summary>
		NONE,
		MAIN_MENU,
		CREDIT_MENU,
		THEME_MENU,
		LEVEL_MENU,
		SELECT_MENU,
		STORE_MENU,
	};
};
