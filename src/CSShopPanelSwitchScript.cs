/*
 * Keeps one of five store sub panels active, starting with the bikini panel, and swaps to another
 * when Switch receives a name.
 */
using UnityEngine;

public class CSShopPanelSwitchScript : MonoBehaviour
{
	protected GameObject	m_CurrentPanel;
	
	
	public	GameObject	m_AngelPanel;
	public	GameObject	m_BikiniPanel;
	public	GameObject	m_ItemPanel;						// 악세서리 패널
	public	GameObject	m_ScenePanel;						// 배경 스토어 패널
	public  GameObject	m_IAPPanel;							// 캐쉬 구매 패널
		
	// Use this for initialization
	void				Start ( )
	{
		NGUITools.SetActive ( m_AngelPanel, false );
		NGUITools.SetActive ( m_ItemPanel, false );
		NGUITools.SetActive ( m_ScenePanel, false );
		NGUITools.SetActive ( m_IAPPanel, false );
		
		NGUITools.SetActive ( m_BikiniPanel, true );		
		m_CurrentPanel = m_BikiniPanel;
	}

	/// <summary>
	/// The name is matched by substring in the order Angel, Bikini, Item, Scene, IAP, and the first
	/// match wins; for example, "ItemIAP" opens the item panel. A name matching none of them is
	/// ignored, and asking for the panel already shown returns before anything is toggled.
	/// </summary>
	void				Switch ( string name )
	{
		if ( name.Contains ( "Angel" ) == true )
		{
			if ( m_CurrentPanel == m_AngelPanel )
				return;
		
			// The old panel is hidden before the new one is shown, and m_CurrentPanel is updated
			// last so the next Switch hides the right panel.
			NGUITools.SetActive ( m_CurrentPanel, false );
			NGUITools.SetActive ( m_AngelPanel, true );
			m_CurrentPanel = m_AngelPanel;
		}
		else if ( name.Contains ( "Bikini" ) == true )
		{
			if ( m_CurrentPanel == m_BikiniPanel )
				return;
		
			NGUITools.SetActive ( m_CurrentPanel, false );
			NGUITools.SetActive ( m_BikiniPanel, true );
			m_CurrentPanel = m_BikiniPanel;
		}
		else if ( name.Contains ( "Item" ) == true )
		{
			if ( m_CurrentPanel == m_ItemPanel )
				return;
		
			NGUITools.SetActive ( m_CurrentPanel, false );
			NGUITools.SetActive ( m_ItemPanel, true );
			m_CurrentPanel = m_ItemPanel;
		}
		else if ( name.Contains ( "Scene" ) == true )
		{
			if ( m_CurrentPanel == m_ScenePanel )
				return;
		
			NGUITools.SetActive ( m_CurrentPanel, false );
			NGUITools.SetActive ( m_ScenePanel, true );
			m_CurrentPanel = m_ScenePanel;
		}
		else if ( name.Contains ( "IAP" ) == true )
		{
			if ( m_CurrentPanel == m_IAPPanel )
				return;
		
			NGUITools.SetActive ( m_CurrentPanel, false );
			NGUITools.SetActive ( m_IAPPanel, true );
			m_CurrentPanel = m_IAPPanel;
		}	
	}
}
