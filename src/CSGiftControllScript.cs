/*
 * Slides the gift panel in from x = -1500 and out again. FadeIn turns on the input mask until the
 * slide finishes and hides the accessory options. It also sends FadeOut to whichever menu MenuType
 * says is showing. FadeOut slides the panel away, destroys it and brings the main menu back
 * behind.
 */
using UnityEngine;
using Holoville.HOTween;

public class CSGiftControllScript : MonoBehaviour 
{
	#region MonoBehaviour Functions
	void Start () 
	{
		transform.localPosition = new Vector3(-1500, 0, 0);
	}
	#endregion

	#region Main Functions
	void FadeIn()
	{
		transform.localPosition = new Vector3(-1500, 0, 0);

		CSCommonFunctionScript.LocalMoveTo(transform, Vector3.zero, 0.75f, EaseType.EaseInOutQuad, FadeInFinish);
		CSFadeMaskButtonScript.Enable(true);
		CSAccessoryButtonPanelControlScript.instance.FadeOutOption();
		if (CSPanelControllerScript.MenuType == CSPanelControllerScript.MENU_TYPE.NONE ||
			CSPanelControllerScript.MenuType == CSPanelControllerScript.MENU_TYPE.MAIN_MENU)
		{
			CSMainMenuControlScript.instance.SendMessage("FadeOut");
		}
		else
		{
			// Each menu type maps to a tag; if nothing matches or no object has that tag, no menu
			// is told to fade out.
			GameObject go = null;
			if (CSPanelControllerScript.MenuType == CSPanelControllerScript.MENU_TYPE.THEME_MENU)
			{
				go = GameObject.FindGameObjectWithTag("StageMenu");
			}
			else if (CSPanelControllerScript.MenuType == CSPanelControllerScript.MENU_TYPE.LEVEL_MENU)
			{
				go = GameObject.FindGameObjectWithTag("LevelMenu");
			}
			else if (CSPanelControllerScript.MenuType == CSPanelControllerScript.MENU_TYPE.SELECT_MENU)
			{
				go = GameObject.FindGameObjectWithTag("CharacterSelectMenu");
			} 
			if(go != null)
			{
				go.SendMessage("FadeOut");
			}
		}
	}

	void FadeInFinish()
	{
		CSFadeMaskButtonScript.Enable(false);
	}

	void FadeOut()
	{
		CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(-1500, 0, 0), 0.5f, EaseType.EaseInBack, FadeOutFinish);
	}
	
	void FadeOutFinish()
	{
		GameObject.Destroy(gameObject);
		// This still runs because Destroy only takes effect at the end of the frame.
		CSPanelControllerScript.FadeInMainMenuBehind();
	}
	#endregion
}
