/*
 * A single level tile for one scene. Initial chooses the scene icon from the scene type, shows the
 * level number, and reads the saved unlock flag and best rank to show either the lock and buy
 * widgets or the rank widgets. It also enables or disables the tile's button to match. On click,
 * the tile records its scene and level in the shared selection, then spawns the character-select
 * menu as a sibling of the object tagged StageMenu and fades it in. InitialPosition only adjusts
 * depths.
 */
using UnityEngine;

public class CSSceneLevelScript : MonoBehaviour
{
    public UIPanel[] m_Panels = new UIPanel[4];

    public GameObject m_BG;
    public GameObject m_LevelNumber;
    public GameObject m_LevelText;
    public GameObject m_RankText;
    public GameObject m_Rank;
    public GameObject m_LockIcon ;
    public GameObject m_Scene;
    public GameObject m_BuyButton ;

    public GameObject m_CharacterSelectMenu;

    protected int m_Level;
    protected CSGlobalDefineScript.SCENE_TYPE m_SceneType;

    /// <summary>
    /// Keeps x and y on each widget and sets only z: the background at 0, the scene art at -1, and
    /// the lock, rank and level labels at -2.
    /// </summary>
    void InitialPosition()
    {
        m_Scene.transform.localPosition = new Vector3(m_Scene.transform.localPosition.x, m_Scene.transform.localPosition.y, -1f);
        m_LockIcon.transform.localPosition = new Vector3(m_LockIcon.transform.localPosition.x, m_LockIcon.transform.localPosition.y, -2f);
        m_Rank.transform.localPosition = new Vector3(m_Rank.transform.localPosition.x, m_Rank.transform.localPosition.y, -2f);
        m_RankText.transform.localPosition = new Vector3(m_RankText.transform.localPosition.x, m_RankText.transform.localPosition.y, -2f);
        m_LevelText.transform.localPosition = new Vector3(m_LevelText.transform.localPosition.x, m_LevelText.transform.localPosition.y, -2f);
        m_LevelNumber.transform.localPosition = new Vector3(m_LevelNumber.transform.localPosition.x, m_LevelNumber.transform.localPosition.y, -2f);
        m_BG.transform.localPosition = new Vector3(m_BG.transform.localPosition.x, m_BG.transform.localPosition.y, 0f );

    }

    public void Initial(CSGlobalDefineScript.SCENE_TYPE type, int level)
    {
        // A scene type not listed below leaves the sprite name empty.
        string sceneIconName = string.Empty;

        if (type == CSGlobalDefineScript.SCENE_TYPE.SCENE_SEA)
        {
            sceneIconName = "UISCENE01";
        }
        else if (type == CSGlobalDefineScript.SCENE_TYPE.SCENE_SKYPARK)
        {
            sceneIconName = "UISCENE03";
        }
        else if (type == CSGlobalDefineScript.SCENE_TYPE.SCENE_SPACE)
        {
            sceneIconName = "UISCENE04";
        }
        else if (type == CSGlobalDefineScript.SCENE_TYPE.SCENE_TITANIC)
        {
            sceneIconName = "UISCENE02";
        }

        UISprite sceneSprite = m_Scene.GetComponent<UISprite>();
        sceneSprite.spriteName = sceneIconName;

        UILabel levelNumberLabel = m_LevelNumber.GetComponent<UILabel>();
        levelNumberLabel.text = level.ToString();

        m_Level = level;
        m_SceneType = type;

        // Levels are 1-based here: level 1 reads index 0 of the saved arrays, and level 0 would
        // index -1 and throw. The save data is indexed by the scene type cast to int.
        if (CSSaveDataScript.m_ThemeSceneSaveData[(int)type].m_LevelUnLock[level - 1] )
        {
            m_LockIcon.SetActive(false);
            m_BuyButton.SetActive(false);

            CSGlobalDefineScript.STARRNAK_TYPE rank = CSSaveDataScript.m_ThemeSceneSaveData[(int)type].m_BestRank[level - 1] ;
            
            // RANK_MAX hides both rank widgets; any other saved rank shows them.
            if ( rank == CSGlobalDefineScript.STARRNAK_TYPE.RANK_MAX )
            {
                m_Rank.SetActive( false );
                m_RankText.SetActive( false );
            }
            else
            {
                m_Rank.SetActive( true );
                m_RankText.SetActive( true );
            }

            sceneSprite = m_Scene.GetComponent<UISprite>();
            sceneSprite.color = Color.white;

            UIButton tmpButton = transform.GetComponent<UIButton>();
            // Only unlocked tiles get a working button, so locked tiles never reach OnClick
            // through it.
            tmpButton.isEnabled = true;
        }
        else
        {
            m_LockIcon.SetActive(true);
            m_BuyButton.SetActive(true);
            m_Rank.SetActive(false);
            m_RankText.SetActive(false);
           
            sceneSprite = m_Scene.GetComponent<UISprite>();
            // Locked tiles dim the scene art to a quarter of full brightness and keep it opaque.
            sceneSprite.color = new Color(0.25f, 0.25f, 0.25f, 1.0f);

            UIButton tmpButton = transform.GetComponent<UIButton>();
            tmpButton.isEnabled = false ;
        }
    }

    void OnClick()
    {
        if ( m_CharacterSelectMenu == null )
        {
            // With no menu prefab the click is ignored completely: no selection change and no
            // sound.
            return ;
        }

        // The shared selection written here is what the scene list managers compare against when
        // they mark the selected scene.
        CSSelectScript.m_SelectScene.m_SceneType = m_SceneType ;
        CSSelectScript.m_SelectScene.m_SceneLevel = m_Level ;

        GameObject characterSelect_Menu = Instantiate(m_CharacterSelectMenu, Vector3.zero, Quaternion.identity) as GameObject;
        // An object tagged StageMenu must exist; the new menu is parented to that object's parent,
        // so it becomes a sibling of the stage menu.
        GameObject stageMenu = GameObject.FindGameObjectWithTag("StageMenu");

        characterSelect_Menu.transform.parent = stageMenu.transform.parent;
        // The menu is spawned 1500 units above the centre, and its FadeIn is then sent. The menu
        // is told which stage menu is its previous one.
        characterSelect_Menu.transform.localPosition = new Vector3(0, 1500, 30f);
        characterSelect_Menu.transform.localScale = Vector3.one ;

        CSCharacterSelectMenuControlScript menuScript = characterSelect_Menu.GetComponent<CSCharacterSelectMenuControlScript>();
        menuScript.preMenu = stageMenu;
        characterSelect_Menu.SendMessage("FadeIn");

        CSAudioManager.PlaySound( (int)CSAudioManager.AUDIO_ID.CLICK );
    }
}
