/*
 * Runs the character select menu: it slides the whole menu in and out along x, swaps which
 * sub-panel is shown, and stages the 3D angel model under its own view camera. FadeIn and FadeOut
 * each hand control to the menu stored in preMenu, slide this transform between x=1500 and x=0,
 * and hold CSPanelControllerScript.IsMenuFading and the fade mask on until their finish callbacks
 * run. Switching panels takes two steps. MiniButtonMove picks m_Next and fades m_Current to zero.
 * PanelFadeOutFinish then turns the old panel off, turns m_Next on, fades it in and makes it
 * m_Current. The static m_CurrentButtonType tracks the active tab across instances.
 */
using UnityEngine;
using Holoville.HOTween;


public class CSCharacterSelectMenuControlScript : MonoBehaviour
{
	public UISprite m_BikiniPreView;
	public UISprite m_SwimringPreView;
	public GameObject m_BikiniButton;
	public GameObject m_SwimringButton;
	public GameObject m_ItemButton;
	public GameObject m_PlayButton;
	
	public UIPanel m_AngelPanel;
	public UIPanel m_BikiniPanel;
	public UIPanel m_ItemPanel;
	public UIPanel m_SwimringPanel;
	public UIPanel m_ItemCountPanel;
	
	public UISprite m_BikiniTry;
	public UISprite m_SwimringTry;
	
	/// <summary>
	/// This is static, so every instance shares it and it outlives this object; MiniButtonMove
	/// ignores a request for the type already stored here.
	/// </summary>
	public static CSCharacterSelectButtonScript.CHARACTERBUTTON_TYPE m_CurrentButtonType = CSCharacterSelectButtonScript.CHARACTERBUTTON_TYPE.ANGEL;
	
	/// <summary>
	/// Set from outside; FadeIn fades this menu out, FadeOut fades it back in and then clears the
	/// reference.
	/// </summary>
	public GameObject preMenu{set;get;}
	
	/// <summary>
	/// m_Current is the panel now shown and m_Next the one to show after m_Current has faded out;
	/// PanelFadeOutFinish moves m_Next into m_Current.
	/// </summary>
	protected UIPanel m_Current = null;
	protected UIPanel m_Next = null;
	
	protected GameObject m_AngelView;
	protected CSAngelScript m_AngelScript;
	
	void Awake()
	{
		// move panel
		float[] moveLength = {0, -270, 270, -540, 540};
		// The angel type's integer value indexes this table. For value 1 the result is -270, so
		// the clip centre x becomes 270 and the panel x becomes -320; the position and the clip
		// centre shift by opposite amounts.
		float moveLengthResult = moveLength[(int)CSSelectScript.m_SelectAngel.m_AngelType];
		Vector4 originRange =  m_AngelPanel.clipRange;
		originRange.x = -moveLengthResult;
		m_AngelPanel.clipRange = originRange;
		m_AngelPanel.transform.localPosition = new Vector3(-50 + moveLengthResult , 0, 0);		
		
		// model view
		m_AngelView = GameObject.FindGameObjectWithTag("AngelViewCamera");
		// Both tagged objects must exist when Awake runs, because the angel's CSAngelScript is
		// read straight away.
		GameObject angel = GameObject.FindGameObjectWithTag("Angel");
		m_AngelScript = angel.GetComponent<CSAngelScript>();
		
		// start position
		transform.localPosition = new Vector3(1500, 0, 20);
		
		// force avoiding panel initial disable call other method
		m_CurrentButtonType = CSCharacterSelectButtonScript.CHARACTERBUTTON_TYPE.ANGEL;
	}
	
	void OnDestroy()
	{
		// The yoyo tweens from Start loop forever (-1), so they are killed here or they would keep
		// running against destroyed sprites.
		HOTween.Kill(m_BikiniTry);
		HOTween.Kill(m_SwimringTry);
	}
	
	// Use this for initialization
	void Start ()
	{
		// try text animation
		m_BikiniTry.alpha = 0;
		// Each half-cycle lasts 0.25 s, so with Yoyo the badge goes from 0 to 1 and back every 0.5
		// s.
		HOTween.To(m_BikiniTry,0.25f, new TweenParms().Prop("alpha", 1).Ease(EaseType.EaseOutQuad).Loops(-1, LoopType.Yoyo));
		m_SwimringTry.alpha = 0;
		HOTween.To(m_SwimringTry,0.25f, new TweenParms().Prop("alpha", 1).Ease(EaseType.EaseOutQuad).Loops(-1, LoopType.Yoyo));
		
		// instead of non-initial
		CSGlobalDefineScript.BIKINI_TYPE bikini = CSSelectScript.m_SelectBikini.m_BikiniType;
		// The saved selection is replaced by a default when its save count is 0, so the preview
		// starts on an item that has a count.
		CSGlobalDefineScript.SWIMRING_TYPE swimring = CSSelectScript.m_SelectSwimring.m_SwimringType;
		
		// The default bikini depends on the selected angel; an angel type not listed here keeps
		// the saved bikini even when its count is 0.
		if(CSSaveDataScript.m_BikiniSaveArray[(int)bikini].m_Count == 0)
		{
			if(CSSelectScript.m_SelectAngel.m_AngelType == CSGlobalDefineScript.ANGEL_TYPE.ANGEL_01)
			{
				bikini = CSGlobalDefineScript.BIKINI_TYPE.BIKINI_01;
			}
			else if(CSSelectScript.m_SelectAngel.m_AngelType == CSGlobalDefineScript.ANGEL_TYPE.ANGEL_02)
			{
				bikini = CSGlobalDefineScript.BIKINI_TYPE.BIKINI_02;
			}
			else if(CSSelectScript.m_SelectAngel.m_AngelType == CSGlobalDefineScript.ANGEL_TYPE.ANGEL_03)
			{
				bikini = CSGlobalDefineScript.BIKINI_TYPE.BIKINI_03;
			}
			else if(CSSelectScript.m_SelectAngel.m_AngelType == CSGlobalDefineScript.ANGEL_TYPE.ANGEL_04)
			{
				bikini = CSGlobalDefineScript.BIKINI_TYPE.BIKINI_29;
			}
			else if(CSSelectScript.m_SelectAngel.m_AngelType == CSGlobalDefineScript.ANGEL_TYPE.ANGEL_05)
			{
				bikini = CSGlobalDefineScript.BIKINI_TYPE.BIKINI_30;
			}
		}
		
		if(CSSaveDataScript.m_SwimringSaveArray[(int)swimring].m_Count == 0)
		{
			swimring = CSGlobalDefineScript.SWIMRING_TYPE.SWIMRING_01;			
		}
						
		// initial button icon
		ChangeBikiniPreView(bikini);
		ChangeSwimringiPreView(swimring);
		
		// panel intial alpha
		m_AngelPanel.alpha = 1.0f;
		// Only the angel panel starts visible, which matches the ANGEL type set in Awake and
		// m_Current below.
		m_BikiniPanel.alpha = 0;
		m_ItemPanel.alpha = 0;
		m_SwimringPanel.alpha = 0;
		m_ItemCountPanel.alpha = 0;
		
		m_Current = m_AngelPanel;
		
		// panel initial off
		m_BikiniPanel.gameObject.SetActive(false);
		m_ItemPanel.gameObject.SetActive(false);
		m_SwimringPanel.gameObject.SetActive(false);
		m_ItemCountPanel.gameObject.SetActive(false);

		
		// The shared accessory bar shows back, coin and diamond and hides mission and option while
		// this menu is open.
		CSAccessoryButtonPanelControlScript.instance.FadeOutMission();
		CSAccessoryButtonPanelControlScript.instance.FadeOutOption();
		CSAccessoryButtonPanelControlScript.instance.FadeInBack();
		CSAccessoryButtonPanelControlScript.instance.FadeInCoin();
		CSAccessoryButtonPanelControlScript.instance.FadeInDiamond();
	}
	
	/// <summary>
	/// Slides the menu in from x=1500 to x=0 over 0.75 s and fades out the previous menu at the
	/// same time.
	/// </summary>
	void FadeIn()
	{		
		// tricky
		if(preMenu)
		{
			// The level panel needs its own select-specific fade; every other previous menu gets
			// the generic "FadeOut" message.
			if(preMenu == CSPanelControllerScript.GetPanel(CSGlobalDefineScript.PANEL_TYPE.LEVEL_PANEL))
			{
				preMenu.GetComponent<CSStageControlScript>().FadeOutFromSelect();
			}
			else
			{
				preMenu.SendMessage("FadeOut");
			}
		}
		
		// Pending slide tweens are killed and the position is reset, so a FadeOut still running
		// cannot pull the menu back mid-slide.
		HOTween.Kill(transform);
		transform.localPosition = new Vector3(1500, 0, 20);
		
		CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(0, 0, 20), 0.75f, EaseType.EaseOutQuad, FadeInFinish);	
		
		// The flag and the fade mask stay on until FadeInFinish runs at the end of the 0.75 s
		// move.
		CSPanelControllerScript.IsMenuFading = true;
		CSPanelControllerScript.MenuType = CSPanelControllerScript.MENU_TYPE.SELECT_MENU;
		CSFadeMaskButtonScript.Enable(true);		
		
		// The model blends to the "Dummy" anchor in a bikini pose, not snapping there.
		ShowAngel3DModel(true, true);
	}
	
	void FadeInFinish()
	{		
		CSPanelControllerScript.IsMenuFading = false;
		CSFadeMaskButtonScript.Enable(false);
	}
	
	/// <summary>
	/// Slides the menu back out to x=1500 and restores the previous menu. Clearing preMenu makes a
	/// second FadeOut skip the hand-back.
	/// </summary>
	void FadeOut()
	{
		if(preMenu)
		{
			if(preMenu == CSPanelControllerScript.GetPanel(CSGlobalDefineScript.PANEL_TYPE.LEVEL_PANEL))
			{
				preMenu.GetComponent<CSStageControlScript>().FadeInFromSelect();
			}
			else
			{
				preMenu.SendMessage("FadeIn");
			}
			preMenu = null;
		}

		
		HOTween.Kill(transform);
		
		CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(1500, 0, 20), 0.75f, EaseType.EaseInQuad, FadeOutFinish);	
		
		CSPanelControllerScript.IsMenuFading = true;
		CSFadeMaskButtonScript.Enable(true);		
		
		HideAngel3DModel();
	}
	
	void FadeOutFinish()
	{		
		CSPanelControllerScript.IsMenuFading = false;
		// MenuType is cleared only if it still says SELECT_MENU, so a menu that claimed it during
		// the slide keeps its value.
		if(CSPanelControllerScript.MenuType == CSPanelControllerScript.MENU_TYPE.SELECT_MENU)
		{
			CSPanelControllerScript.MenuType = CSPanelControllerScript.MENU_TYPE.NONE;
		}
		CSFadeMaskButtonScript.Enable(false);
		
		CSPanelControllerScript.HideShopping();
	}
	
	/// <summary>
	/// Moves obj to pos plus any offset its CSResetPositionScript reports; a null obj is ignored.
	/// </summary>
	void MoveButton(Vector3 pos, GameObject obj)
	{
		if(obj == null)
		{
			return;
		}
		
		CSResetPositionScript RPS = obj.GetComponent<CSResetPositionScript>();
		Vector3 offset = Vector3.zero;
		if(RPS)
		{
			offset = RPS.GetOffset();
		}
		
		Vector3 newPos = pos + offset;
		
		CSCommonFunctionScript.LocalMoveTo(obj.transform, newPos, 0.75f, EaseType.EaseOutQuart, null);		
	}
	
	/// <summary>
	/// bikini picks the "Dummy" anchor with the fly/select pose, or "Dummy2" with the sliding pose.
	/// blendingPos chooses a 0.5 s linear move or an instant jump to the anchor.
	/// </summary>
	void ShowAngel3DModel(bool bikini, bool blendingPos)
	{
		// Killing tweens on the model's parent stops a running RunOutOfScreen move or an earlier
		// blend from overriding the new placement.
		HOTween.Kill(m_AngelScript.transform.parent);
		
		// can not use Hide method
		m_AngelView.camera.enabled = true;
		
		// move light into 3d model view
		GameObject ligehtObj = GameObject.FindGameObjectWithTag("MainLight");
		// Parenting the main light to the view camera at zero offset lights the model from that
		// camera's point of view.
		ligehtObj.transform.parent = m_AngelView.transform;
		ligehtObj.transform.localPosition = Vector3.zero;
		ligehtObj.transform.localRotation = Quaternion.identity;
		
		Transform dummy = null;
		
		if(bikini)
		{
			dummy = CSCommonFunctionScript.GetChildByEquals(m_AngelView.transform, "Dummy");			
		}
		else
		{
			dummy = CSCommonFunctionScript.GetChildByEquals(m_AngelView.transform, "Dummy2");			
		}		
		
		m_AngelScript.SwitchAngel(CSSelectScript.m_SelectAngel.m_AngelType, true);
		m_AngelScript.gameObject.SetActive(true);
		
		if(blendingPos)
		{
			CSCommonFunctionScript.LocalMoveTo(m_AngelScript.transform.parent,
												dummy.position,
												0.50f,
												EaseType.Linear,
												null);
		}
		else
		{
			// The anchor's rotation is applied at once in both branches; only the position can
			// blend.
			m_AngelScript.transform.parent.localPosition = dummy.position; 
		}
		
		m_AngelScript.transform.parent.localRotation = dummy.rotation; 
		
		if(bikini)
		{
			m_AngelScript.ReadyToFly();
			m_AngelScript.PlaySelectPose(false);
		}
		else
		{
			m_AngelScript.StartSliding(false);
		}
	}
	
	/// <summary>
	/// Undoes ShowAngel3DModel: turns off the model camera, puts the model's parent back at the
	/// origin and moves the light back under Camera.main.
	/// </summary>
	void HideAngel3DModel()
	{
		m_AngelView.camera.enabled = false;
		
		m_AngelScript.CheckWearOnSelect(false);
		
		// reset angel model after hide model view
		m_AngelScript.ReadyToFly();
		m_AngelScript.transform.parent.localPosition = Vector3.zero; 
		m_AngelScript.transform.parent.localRotation = Quaternion.identity;
		
		// restore light
		GameObject ligehtObj = GameObject.FindGameObjectWithTag("MainLight");
		
		ligehtObj.transform.parent = Camera.main.transform;
		ligehtObj.transform.localPosition = Vector3.zero;
		ligehtObj.transform.localRotation = Quaternion.identity;
	}
	
	/// <summary>
	/// Plays the run pose and moves the model's parent 5 units along its forward axis over 2 s,
	/// then calls HideAngel3DModel when the move completes.
	/// </summary>
	void RunOutOfScreen()
	{					
		m_AngelScript.ReadyToFly();
		m_AngelScript.PlayRunPose();			
		CSCommonFunctionScript.LocalMoveTo(m_AngelScript.transform.parent,
											m_AngelScript.transform.parent.localPosition + m_AngelScript.transform.parent.forward * 5,
											2.0f,
											EaseType.EaseOutSine,
											HideAngel3DModel);						
	}
			
	/// <summary>
	/// Completion callback of the fade-out started in MiniButtonMove. The item count panel is tied
	/// to the item panel and hides and shows with it.
	/// </summary>
	void PanelFadeOutFinish()
	{
		m_Current.gameObject.SetActive(false);
		if(m_Current == m_ItemPanel)
		{
			m_ItemCountPanel.gameObject.SetActive(false);
		}		
		
		if(m_Next != null)
		{
			// tutorial make the button start position and move can lead to different lower scroll list
			if(CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.RENT_BIKINI)
			{
				// The y offset and the clip centre y are set to opposite values, as in Awake, for
				// example 670 and -670, so the list opens already scrolled.
				m_Next.transform.localPosition = new Vector3(m_Next.transform.localPosition.x, 670, m_Next.transform.localPosition.z);
				m_Next.clipRange = new Vector4(0, -670, m_Next.clipRange.z, m_Next.clipRange.w);
			}
			else if(CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.SELECT_BIKINIFROMTASK)
			{
				m_Next.transform.localPosition = new Vector3(m_Next.transform.localPosition.x, 900, m_Next.transform.localPosition.z);
				m_Next.clipRange = new Vector4(0, -900, m_Next.clipRange.z, m_Next.clipRange.w);
			}
			else if(CSSaveDataScript.m_TutorialStep == CSSaveDataScript.TUTORIALSTEP_TYPE.BUY_SPEEDWING)
			{
				m_Next.transform.localPosition = new Vector3(m_Next.transform.localPosition.x, 2325, m_Next.transform.localPosition.z);
				m_Next.clipRange = new Vector4(0, -2265, m_Next.clipRange.z, m_Next.clipRange.w);
			}
			
			m_Next.gameObject.SetActive(true);
			// The first child of the incoming panel receives "Initial" before the panel fades in,
			// so its contents are refreshed each time the panel is shown.
			m_Next.transform.GetChild(0).SendMessage("Initial");
			
			CSCommonFunctionScript.BlendingToOne(m_Next, "alpha", 0.5f, EaseType.EaseOutSine, PanelFadeInFinish);
			
			if(m_Next == m_ItemPanel)
			{
				m_ItemCountPanel.gameObject.SetActive(true);
				CSCommonFunctionScript.BlendingToOne(m_ItemCountPanel, "alpha", 0.5f, EaseType.EaseOutSine);
			}
			
			// m_Next is not cleared, so it keeps pointing at the panel now in m_Current.
			m_Current = m_Next;
		}
	}
	
	void PanelFadeInFinish()
	{
		// The mask from MiniButtonMove is released only once the new panel has fully faded in,
		// which blocks input for the whole swap.
		CSFadeMaskButtonScript.Enable(false);
	}
	
	/// <summary>
	/// Picks the panel and model pose for the requested tab and starts the two-step swap. The
	/// swimring tab alone uses the "Dummy2" anchor and the sliding pose.
	/// </summary>
	void MiniButtonMove(CSCharacterSelectButtonScript.CHARACTERBUTTON_TYPE type)
	{
		if(m_CurrentButtonType == type)
		{
			return;
		}
		
		m_CurrentButtonType = type;
		
		if(type == CSCharacterSelectButtonScript.CHARACTERBUTTON_TYPE.BIKINI)
		{
			m_Next = m_BikiniPanel;	
			ShowAngel3DModel(true, false);
		}
		else if(type == CSCharacterSelectButtonScript.CHARACTERBUTTON_TYPE.SWIMRING)
		{
			m_Next = m_SwimringPanel;		
			ShowAngel3DModel(false, false);			
		}
		else if(type == CSCharacterSelectButtonScript.CHARACTERBUTTON_TYPE.ITEM)
		{
			m_Next = m_ItemPanel;		
			ShowAngel3DModel(true, false);						
		}
		else if(type == CSCharacterSelectButtonScript.CHARACTERBUTTON_TYPE.ANGEL)
		{
			m_Next = m_AngelPanel;
			ShowAngel3DModel(true, false);						
		}		
		
		// With no current panel nothing fades, and PanelFadeOutFinish never runs.
		if(m_Current != null)
		{
			CSFadeMaskButtonScript.Enable(true);
			CSCommonFunctionScript.BlendingToZero(m_Current, "alpha", 0.5f, EaseType.EaseOutSine, PanelFadeOutFinish);
			if(m_Current == m_ItemPanel)
			{
				CSCommonFunctionScript.BlendingToZero(m_ItemCountPanel, "alpha", 0.5f, EaseType.EaseOutSine);
			}
		}
	}
	
	void MaxButtonMove()
	{
		// Storing MAX makes the next MiniButtonMove call for any real tab pass the same-type
		// check.
		m_CurrentButtonType = CSCharacterSelectButtonScript.CHARACTERBUTTON_TYPE.MAX;
		RunOutOfScreen();
	}
	
	/// <summary>
	/// Shows the bikini icon scaled to its atlas sprite's inner size, and shows the "try" badge
	/// only when the saved count for that bikini is 0.
	/// </summary>
	public void ChangeBikiniPreView(CSGlobalDefineScript.BIKINI_TYPE type)
	{
		if(m_BikiniPreView)
		{
			CSDataBaseScript.CSBikiniData data  = CSDataBaseScript.instance.GetBikiniData(type);								
			m_BikiniPreView.spriteName = data.m_BikiniIconName;
			m_BikiniPreView.transform.localScale = new Vector3(m_BikiniPreView.GetAtlasSprite().inner.width , m_BikiniPreView.GetAtlasSprite().inner.height , 0);
			
		}
		
		if(m_BikiniTry)
		{
			if(CSSaveDataScript.m_BikiniSaveArray[(int)type].m_Count == 0)
			{
				m_BikiniTry.gameObject.SetActive(true);
			}
			else
			{
				m_BikiniTry.gameObject.SetActive(false);			
			}
		}
	}
	
	/// <summary>
	/// Does the same for swimrings: icon sized from the atlas sprite, and the badge shown when the
	/// saved count is 0.
	/// </summary>
	public void ChangeSwimringiPreView(CSGlobalDefineScript.SWIMRING_TYPE type)
	{
		if(m_SwimringPreView)
		{
			CSDataBaseScript.CSSwimringData data = CSDataBaseScript.instance.GetSwimringData(type);								
			m_SwimringPreView.spriteName = data.m_SwimringIconName;
			m_SwimringPreView.transform.localScale = new Vector3(m_SwimringPreView.GetAtlasSprite().inner.width ,m_SwimringPreView.GetAtlasSprite().inner.height, 0);
		}
		
		if(m_SwimringTry)
		{
			if(CSSaveDataScript.m_SwimringSaveArray[(int)type].m_Count == 0)
			{
				m_SwimringTry.gameObject.SetActive(true);
			}
			else
			{
				m_SwimringTry.gameObject.SetActive(false);			
			}
		}
	}
}
