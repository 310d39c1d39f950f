/*
 * Controls the stage menu: sliding it in and out, switching between the theme group and the scene
 * group, and showing the accessory buttons while it exists. FadeIn slides to the centre and tells
 * the previous menu to fade out. FadeOut slides left, brings the previous menu back, and destroys
 * this menu when the tween ends, which fades the accessory buttons out again. Menu state is
 * published through static fields on CSPanelControllerScript and through m_IsThemeSelect.
 */
using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;

public class CSStageMenuControlScript : MonoBehaviour
{
    public GameObject m_StageItem;
    public GameObject m_SliderItem;
    public GameObject m_TaskButton;
    public GameObject m_OptionButton;
    public GameObject m_BackButton;
    public UISprite m_Background;

    public GameObject m_ThemeGroup ;
    public GameObject m_SceneGroup ;

    /// <summary>
    /// Static, so every instance shares it, and it is not reset when a new stage menu is created.
    /// </summary>
    public static bool m_IsThemeSelect = true;

    protected GameObject m_CurrentItem;
    protected GameObject m_PreMenu;

    protected CSAccessoryButtonPanelControlScript m_AccessoryButtonPanelControlScript;

    public GameObject PreMenu
    {
        get
        {
            return m_PreMenu;
        }
        set
        {
            m_PreMenu = value;
        }
    }

    // Use this for initialization
    void Start()
    {
        if (m_StageItem != null)
        {
            m_StageItem.SetActive( true );
        }

        if (m_SliderItem != null)
        {
            m_SliderItem.SetActive( false );
        }

        m_CurrentItem = m_StageItem;

        // m_SceneGroup must be assigned, since there is no null check. The theme group is left as
        // authored.
        m_SceneGroup.SetActive( false ) ;

        // The panel is cached only when an object tagged AccessoryButton exists, so OnDestroy
        // fades buttons out only if Start faded them in.
        GameObject root = GameObject.FindGameObjectWithTag( "AccessoryButton" ) ;

        if ( root != null )
        {
            m_AccessoryButtonPanelControlScript = root.GetComponent<CSAccessoryButtonPanelControlScript>();
            m_AccessoryButtonPanelControlScript.FadeInBack();
            m_AccessoryButtonPanelControlScript.FadeInCoin();
            m_AccessoryButtonPanelControlScript.FadeInDiamond() ;
            m_AccessoryButtonPanelControlScript.FadeInOption();
        }
    }

    void OnDestroy()
    {
        if (m_AccessoryButtonPanelControlScript == null)
        {
            return;
        }

        m_AccessoryButtonPanelControlScript.FadeOutBack();
        m_AccessoryButtonPanelControlScript.FadeOutCoin();
        m_AccessoryButtonPanelControlScript.FadeOutDiamond();
        m_AccessoryButtonPanelControlScript.FadeOutOption();
    }

    void FadeIn()
    {
        CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(0f, 0f, 30f), 0.75f, EaseType.EaseOutQuad, new TweenDelegate.TweenCallback(FadeInFinish), 0);

        if (m_PreMenu != null)
        {
            m_PreMenu.SendMessage("FadeOut");
        }

        // The fading flag stays raised until FadeInFinish clears it when the tween completes.
        // FadeOut never sets it.
        CSPanelControllerScript.IsMenuFading = true;
    }

    void FadeOut()
    {
        CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(-1500f, 0f, 30f), 0.75f, EaseType.EaseInQuad, new TweenDelegate.TweenCallback(FadeOutFinish), 0);

        if (m_PreMenu != null)
        {
            m_PreMenu.SendMessage("FadeIn");
        }
    }

    void FadeOutFinish()
    {
        // Destroying this menu runs OnDestroy, which fades the accessory buttons out.
        Destroy(gameObject);
    }

    void FadeInFinish()
    {
        CSPanelControllerScript.IsMenuFading = false;
        CSPanelControllerScript.MenuType = CSPanelControllerScript.MENU_TYPE.THEME_MENU;
    }

    void ChangeToSceneGroup( CSGlobalDefineScript.SCENE_TYPE type )
    {
        m_ThemeGroup.SetActive( false );
        // The scene group is activated before the search below, because GetComponentInChildren
        // skips inactive objects by default and would return null.
        m_SceneGroup.SetActive( true );

        CSLevelItemManagerScript levelItemManager = m_SceneGroup.GetComponentInChildren<CSLevelItemManagerScript>() ;
        // A CSLevelItemManagerScript must exist under the scene group, or this line throws.
        levelItemManager.InitialItem( type );
        m_IsThemeSelect = false ;
        CSPanelControllerScript.MenuType = CSPanelControllerScript.MENU_TYPE.LEVEL_MENU;
    }

    void ChangeToThemeGroup()
    {
        m_ThemeGroup.SetActive( true );
        m_SceneGroup.SetActive( false );
        m_IsThemeSelect = true ;
        CSPanelControllerScript.MenuType = CSPanelControllerScript.MENU_TYPE.THEME_MENU;
    }

    void FadeOutFromSelect()
    {
        // There is no completion callback, so the menu stays alive 1500 units below until
        // FadeInFromSelect moves it back.
        CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(0f, -1500f, 30f), 1f, EaseType.EaseInQuad, null, 0);
    }

    void FadeInFromSelect()
    {
        CSCommonFunctionScript.LocalMoveTo(transform, new Vector3(0f, 0f, 30f), 1f, EaseType.EaseInQuad, null, 0);
    }
}
