/*
 * Controls one angel card in the select list. A card is shown as selected, unselected, locked, or
 * unbought-but-clicked, depending on the saved count for its angel type. The static
 * m_CurrentSelect is shared by all cards and names the one now highlighted. A click first restores
 * the previous card through DisableSelect and then styles this card. Start treats a saved count of
 * -1 as bought.
 */
using UnityEngine;
using Holoville.HOTween;

public class CSCharacterSelectScript : MonoBehaviour 
{	
	public CSGlobalDefineScript.ANGEL_TYPE m_AngelType;
	
	public UISprite m_AngelPic;
	public UISprite m_AngelName;
	public GameObject m_BuyButton;
	public GameObject m_DialogRoot;
	public UISprite m_Background;
	public GameObject m_LockRoot;
	public GameObject m_ComingSoon;
	
	public Color m_outlineColor;
	
	protected bool m_IsBuy = false;
	protected bool m_IsDisabled = false;
	/// <summary>
	/// Shared by every card. OnClick calls DisableSelect on it before styling the clicked card, so
	/// it must already have been set by the card whose Start matched the stored angel.
	/// </summary>
	protected static CSCharacterSelectScript m_CurrentSelect;	
	
	// Use this for initialization
	void Start () 
	{				
		// Only a count of exactly -1 counts as bought here; any other value shows the locked look.
		m_IsBuy = (CSSaveDataScript.m_AngelSaveArray[(int)m_AngelType].m_Count == -1);
		if(!m_IsBuy)
		{
			DisableNoBuy();
		}		
		else
		{
			if(	CSSelectScript.m_SelectAngel.m_AngelType == m_AngelType )
			{
				// new panel design have the orientation problem
				base.SendMessage("OnScroll", this.transform.localPosition.x * 2, SendMessageOptions.DontRequireReceiver);
				
				m_CurrentSelect = this;
				EnableSelect();
			}
			else
			{
				DisableSelect();
			}		
		}
		
		if(m_ComingSoon)
		{
			// The "coming soon" marker follows m_IsDisabled, which also stops EnableNoBuy from
			// showing the buy button.
			m_ComingSoon.SetActive(m_IsDisabled);
		}
		if(m_DialogRoot)
		{
			m_DialogRoot.SetActive(false);
		}
		
		GameObject angelObj = GameObject.FindGameObjectWithTag("Angel");
		if(angelObj != null)
		{
			CSAngelScript angelscript = angelObj.GetComponent<CSAngelScript>();
			if(angelscript != null)
			{
				angelscript.CheckWearOnSelect(false);
			}			
		}
	}	
	
	/// <summary>
	/// A click on the card that is already current does nothing. The click returns early if the
	/// tagged Angel or its CSAngelScript is missing.
	/// </summary>
	void OnClick()
	{
		if(m_CurrentSelect == this)
		{
			return;
		}
				
		GameObject angelObj = GameObject.FindGameObjectWithTag("Angel");
		
		if(angelObj == null)
		{
			return;
		}
		
		CSAngelScript angelscript = angelObj.GetComponent<CSAngelScript>();		
				
		if(angelscript == null)
		{
			return;
		}			
				
		//check buy or not
		if(CSSaveDataScript.m_AngelSaveArray[(int)m_AngelType].m_Count == 0)
		{		
			// back to origin size 
			m_CurrentSelect.DisableSelect();
			
			// use change font instead of buy panel
			EnableNoBuy();
			
			// swap current
			m_CurrentSelect = this;
			
			//audio
			CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.HANGGLIDE_UNLOCK);
		}
		else
		{
			// back to origin size
			m_CurrentSelect.DisableSelect();
				
			EnableSelect();		
			
			// set selection and switch angel
			CSSelectScript.m_SelectAngel.m_AngelType = m_AngelType;	
			angelscript.SwitchAngel(m_AngelType, true);
			
			// swap current
			m_CurrentSelect = this;
			
			// Sound effect
			if(CSSelectScript.m_SelectAngel.m_AngelType == CSGlobalDefineScript.ANGEL_TYPE.ANGEL_01)
			{
				CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.RINA_SHOW);
			}
			else if(CSSelectScript.m_SelectAngel.m_AngelType == CSGlobalDefineScript.ANGEL_TYPE.ANGEL_02)
			{
				CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.ANOTIN_SHOW);
			}
			else if(CSSelectScript.m_SelectAngel.m_AngelType == CSGlobalDefineScript.ANGEL_TYPE.ANGEL_03)
			{
				CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.KOLIN_SHOW);
			}
		}
	}	
	
	/// <summary>
	/// Highlights the card: the picture goes to depth 2 and tweens to white, the background tweens
	/// to the outline colour and the name fades in, and the lock and buy button are hidden.
	/// </summary>
	void EnableSelect()
	{	
		m_AngelPic.depth = 2;
		CSCommonFunctionScript.ColorTo(m_AngelPic, Color.white, 0.75f, EaseType.EaseOutQuad , null);						
		CSCommonFunctionScript.ColorTo(m_Background, m_outlineColor, 0.75f, EaseType.EaseOutQuad , null);		
		m_BuyButton.SetActive(false);		
		CSCommonFunctionScript.ColorTo(m_AngelName, Color.white, 0.5f, EaseType.EaseOutQuad , null);		
				
		if(m_DialogRoot)
		{
			m_DialogRoot.SetActive(false);	
		}
		
		m_Background.spriteName = "UIExchange01_art02";
		m_LockRoot.SetActive(false);
	}
	
	void DisableSelect()
	{	
		// A card whose saved count is 0 goes back to the locked look; any other card just dims to
		// gray with its name faded out.
		if(CSSaveDataScript.m_AngelSaveArray[(int)m_AngelType].m_Count == 0)
		{
			DisableNoBuy();
		}
		else
		{
			m_AngelPic.depth = 1;
			CSCommonFunctionScript.ColorTo(m_AngelPic, Color.gray, 0.75f, EaseType.EaseOutQuad , null);						
			CSCommonFunctionScript.ColorTo(m_Background, Color.white, 0.75f, EaseType.EaseOutQuad , null);
			m_BuyButton.SetActive(false);			
			CSCommonFunctionScript.ColorTo(m_AngelName, new Color(1, 1, 1, 0), 0.5f, EaseType.EaseOutQuad , null);		
					
			if(m_DialogRoot)
			{
				m_DialogRoot.SetActive(false);	
			}
			
			m_LockRoot.SetActive(false);	
		}		
	}
	
	/// <summary>
	/// Shows the picture darkened in front of the others and bounces the dialog in from half scale
	/// to full size over 0.75 s.
	/// </summary>
	void EnableNoBuy()
	{
		m_AngelPic.depth = 2;
		CSCommonFunctionScript.ColorTo(m_AngelPic, Color.black, 0.75f, EaseType.EaseOutQuad , null);						
		CSCommonFunctionScript.ColorTo(m_Background, Color.white, 0.75f, EaseType.EaseOutQuad , null);
		if(!m_IsDisabled)
		{
			m_BuyButton.SetActive(true);
		}
		CSCommonFunctionScript.ColorTo(m_AngelName, new Color(1, 1, 1, 0), 0.5f, EaseType.EaseOutQuad , null);		
				
		if(m_DialogRoot)
		{
			m_DialogRoot.SetActive(true);	
			m_DialogRoot.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			CSCommonFunctionScript.LocalScaleTo(m_DialogRoot.transform, Vector3.one, 0.75f, EaseType.EaseOutBounce , null);
		}
	}
	
	/// <summary>
	/// Locked look: black picture at depth 1, no buy button or dialog, the lock sprite as
	/// background, and the lock root shown.
	/// </summary>
	void DisableNoBuy()
	{
		m_AngelPic.depth = 1;
		CSCommonFunctionScript.ColorTo(m_AngelPic, Color.black, 0.75f, EaseType.EaseOutQuad , null);						
		CSCommonFunctionScript.ColorTo(m_Background, Color.white, 0.75f, EaseType.EaseOutQuad , null);
		m_BuyButton.SetActive(false);			
		CSCommonFunctionScript.ColorTo(m_AngelName, new Color(1, 1, 1, 0), 0.5f, EaseType.EaseOutQuad , null);		
				
		if(m_DialogRoot)
		{
			m_DialogRoot.SetActive(false);	
		}
		
		m_Background.spriteName = "UIShopCHLockbk";	
		m_LockRoot.SetActive(true);
	}	
}
