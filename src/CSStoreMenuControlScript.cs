/*
 * Shows one of five store panels at a time and moves the matching tab button into focus, tracking
 * the shown panel and its button in m_CurrentStore and m_CurrentButton. Start opens the angel
 * panel, and ChangeStoreItem swaps panels later. FadeIn slides the menu into place, asks the
 * previous menu to fade out and raises the shared fading flag. FadeInFinish clears that flag and
 * records the store as the current menu type. FadeOut slides the menu away, asks the previous menu
 * to fade in, and FadeOutFinish then destroys this object. Buttons and the previous menu are
 * driven by SendMessage strings, so their receiving methods must carry exactly those names.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class CSStoreMenuControlScript : MonoBehaviour {
	
	//Store game object
	public GameObject m_AngelStore;
	public GameObject m_ItemStore;
	public GameObject m_BikiniStore;
	public GameObject m_SwimringStore;
	public GameObject m_StoneStore;
	
	//Button
	public GameObject m_AngelButton;
	public GameObject m_ItemButton;
	public GameObject m_BikiniButton;
	public GameObject m_SwimringButton;
	public GameObject m_StoneButton;
	public GameObject m_BackButton;
	public GameObject m_ButtonFrame;
	/// <summary>
	/// Set by Start and read by ChangeStoreItem without null checks, so ChangeStoreItem needs Start
	/// to have run first.
	/// </summary>
	protected GameObject m_CurrentStore;
	protected GameObject m_CurrentButton;
	/// <summary>
	/// Menu shown before the store; FadeIn tells it to fade out and FadeOut tells it to fade in,
	/// and a null value skips both calls.
	/// </summary>
	protected GameObject m_PreMenu;
	
	public GameObject PreMenu{
		get{
			return m_PreMenu;
		}
		set{
			m_PreMenu = value;
		}
	}

	//Call at start
	void Start () {
	
		//Initial module and button
		m_AngelStore.SetActive(true);
		m_ItemStore.SetActive(false);
		m_BikiniStore.SetActive(false);
		m_SwimringStore.SetActive(false);	
		m_StoneStore.SetActive(false);
		// Start must set these two fields together with the panel states, because ChangeStoreItem
		// hides whatever m_CurrentStore holds.
		m_CurrentStore = m_AngelStore;
		m_AngelButton.SendMessage("ButtonMoveToFocus");
		m_ItemButton.SendMessage("ButtonMoveToPrepare");
		m_BikiniButton.SendMessage("ButtonMoveToPrepare");
		m_SwimringButton.SendMessage("ButtonMoveToPrepare");		
		m_StoneButton.SendMessage("ButtonMoveToPrepare");			
		m_ButtonFrame.SendMessage("ButtonMoveToPrepare");
		m_CurrentButton = m_AngelButton;
	
	}
	
	//Change to other store
	public void ChangeStoreItem(CSStoreButtonScript.STORE_TYPE  type){
	
		//Initial button
		m_CurrentButton.SendMessage("ButtonMoveToPrepare");

		//Change store
		if(type == CSStoreButtonScript.STORE_TYPE.ANGEL_BUTTON){
			// Tapping the tab of the panel already shown only restores that button's focus, since
			// it was moved to prepare just above; the panels stay as they are.
			if(m_CurrentStore == m_AngelStore){ m_CurrentButton.SendMessage("ButtonMoveToFocus"); return; }
			// The old panel is hidden before the field is reassigned; reassigning first would hide
			// the new panel instead.
			m_CurrentStore.SetActive(false);
			m_CurrentStore = m_AngelStore;
			m_CurrentButton = m_AngelButton;			
		}
		else if(type == CSStoreButtonScript.STORE_TYPE.ITEM_BUTTON){
			if(m_CurrentStore == m_ItemStore){ m_CurrentButton.SendMessage("ButtonMoveToFocus"); return; }
			m_CurrentStore.SetActive(false);
			m_CurrentStore = m_ItemStore;		
			m_CurrentButton = m_ItemButton;			
		}
		else if(type == CSStoreButtonScript.STORE_TYPE.BIKINI_BUTTON){
			if(m_CurrentStore == m_BikiniStore){ m_CurrentButton.SendMessage("ButtonMoveToFocus"); return; }
			m_CurrentStore.SetActive(false);
			m_CurrentStore = m_BikiniStore;	
			m_CurrentButton = m_BikiniButton;			
		}
		else if(type == CSStoreButtonScript.STORE_TYPE.SWIMRING_BUTTON){
			if(m_CurrentStore == m_SwimringStore){ m_CurrentButton.SendMessage("ButtonMoveToFocus"); return; }
			m_CurrentStore.SetActive(false);
			m_CurrentStore = m_SwimringStore;		
			m_CurrentButton = m_SwimringButton;			
		}
		else if(type == CSStoreButtonScript.STORE_TYPE.STONE_BUTTON){
			if(m_CurrentStore == m_StoneStore){ m_CurrentButton.SendMessage("ButtonMoveToFocus"); return; }
			m_CurrentStore.SetActive(false);
			m_CurrentStore = m_StoneStore;		
			m_CurrentButton = m_StoneButton;			
		}
		// Reached only when the store changed (the shown store's own tab is refocused above); a
		// type outside the five cases keeps the current store and just refocuses its button.
		m_CurrentStore.SetActive(true);
		
		//Set current button panel focus and bind collider
		m_CurrentButton.SendMessage("ButtonMoveToFocus");
		
	}
	
	//Fade in
	void FadeIn(){
		// Slides to local (0,0,30) over 0.75 seconds; FadeInFinish runs when the move completes.
		CSCommonFunctionScript.LocalMoveTo(transform,new Vector3(0,0,30),0.75f,EaseType.EaseOutQuad,FadeInFinish);
		if(m_PreMenu != null){			
			m_PreMenu.SendMessage("FadeOutForStore");
		}			
		// Raised at once and cleared only in FadeInFinish, so the flag stays true for the whole
		// slide.
		CSPanelControllerScript.IsMenuFading = true;		
	}

	//Fade out
	void FadeOut(){
		// Moves 1500 units up over the same 0.75 seconds; FadeOutFinish then destroys the menu, so
		// nothing may call this script afterwards.
		CSCommonFunctionScript.LocalMoveTo(transform,new Vector3(0,1500,30),0.75f,EaseType.EaseInQuad,FadeOutFinish);
		if(m_PreMenu != null){
			m_PreMenu.SendMessage("FadeIn");
		}			
	}
	
	//Fade out finish
	void FadeOutFinish(){
		Destroy(gameObject);	
	}

	//Fade in finish
	void FadeInFinish(){
		CSPanelControllerScript.IsMenuFading = false;
		// The store becomes the current menu type only once the slide-in has finished.
		CSPanelControllerScript.MenuType  = CSPanelControllerScript.MENU_TYPE.STORE_MENU;	
	}
	
}
