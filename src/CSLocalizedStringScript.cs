/*
 * Loads a tab-separated string table from Resources into a static dictionary keyed by integer id,
 * and serves text lookups from it. Awake keeps a single persistent instance, but LoadStringTable
 * and the GetString overloads are static and work without one. LoadStringTable must run before
 * lookups can return text; until then every GetString call falls back to the id itself.
 */
using System.Collections.Generic;

using UnityEngine;

public class CSLocalizedStringScript : MonoBehaviour
{	
	public enum LANGUAGE
	{
		ENGLISH         = 0,
		CHINESE_CHT     = 1,
		CHINESE_CHS     = 2,
		JAPANESE        = 3,
		MAX_LANGUAGES
	};

	/// <summary>
	/// String table ids used by name.
	/// </summary>
	public enum TITLE_ID
	{
		CHILDHOODCOIN           = 444,
		COIN                    = 445,
		DIALY_MISSION           = 600,
		CHALLENGE_MISSION       = 601,
		TUTORIAL_MISSION        = 602,
		WEEKLY_MISSION          = 603,
		TASKYET                 = 604,
		EXCHANGE_SUCCESS_TITLE  = 605,
	};

	public LANGUAGE m_language;
	private static CSLocalizedStringScript m_instance = null;
	private static Dictionary<int, string> m_strings = null;
	
	/// <summary>
	/// Always returns ENGLISH regardless of m_language, so LoadStringTable only ever picks the
	/// english table.
	/// </summary>
	public static LANGUAGE Language
	{
		get
		{	
            return LANGUAGE.ENGLISH;
		}
	}
	
	// Use this for initialization
	void Awake()
	{
		// A second instance destroys its own GameObject, so only the first one survives scene
		// loads.
		if (null != m_instance)
		{
			Destroy(this.gameObject);
			return;
		}
		
		DontDestroyOnLoad(this.gameObject);
		m_instance = this;
		
		m_language = GetSystemLanguage();
	}
	
	static LANGUAGE GetSystemLanguage()
	{
        return LANGUAGE.ENGLISH;
	}

    public static void LoadStringTable()
    {
        TextAsset text = null;
        switch (Language)
        {
            case LANGUAGE.ENGLISH:
                text = Resources.Load("Data/StringTable/english") as TextAsset;
                break;

            case LANGUAGE.CHINESE_CHT:
                text = Resources.Load("Data/StringTable/chinese_cht") as TextAsset;
                break;

            case LANGUAGE.CHINESE_CHS:
                text = Resources.Load("Data/StringTable/chinese_chs") as TextAsset;
                break;

            case LANGUAGE.JAPANESE:
                text = Resources.Load("Data/StringTable/japanese") as TextAsset;
                break;

            default:
                return;
        }

        // If the asset is missing, the method returns before m_strings is replaced, so any
        // previously loaded table stays in use.
        if (null == text)
        {
            return;
        }

        m_strings = new Dictionary<int, string>();

        // Splitting on both characters with RemoveEmptyEntries handles both CRLF and LF files and
        // drops blank lines.
        string[] lines = text.text.Split(new char[] { '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries);

        char[] separator = new char[] { '\t' };

        // Unload asset from memory
        Resources.UnloadAsset(text);

        // HERE : first line processed as comment
        for (int i = 1; i < lines.Length; ++i)
        {
            string[] columns = lines[i].Split(separator);
            if (2 > columns.Length)
            {
                continue;
            }

            // String code can be empty
            if (true == string.IsNullOrEmpty(columns[0]))
                continue;

            // Convert string code to int
            int strCode = int.Parse(columns[0]);

            // Duplicate ids keep the first value seen. A non-numeric id makes int.Parse above
            // throw and stops the load.
            if (true == m_strings.ContainsKey(strCode))
            {
                Debug.Log("string id(" + strCode + ") duplication!");
                continue;
            }

            // The literal two-character sequence \n becomes a real newline. For example, the row
            // 445<tab>A\nB stores A, a newline, then B under id 445.
            m_strings[strCode] = columns[1].Replace("\\n", "\n");
        }
    }

    public static string GetString(int id)
    {
        if (null != m_strings)
        {
            if (true == m_strings.ContainsKey(id))
            {
                return m_strings[id];
            }
        }

        // An unknown id, or any id requested before a table is loaded, is logged and returned as
        // text, so 999 gives "999".
        Debug.Log("string(" + id + ") not exist!");
        return id.ToString();
    }

    public static string GetString(TITLE_ID id)
    {
        return GetString((int)id);
    }

    public static string GetString(string identifier)
    {
        int id = 0;
        if (int.TryParse(identifier, out id))
        {
            return GetString(id);
        }

        // A non-numeric identifier is returned unchanged, while "445" is parsed and looked up as
        // id 445.
        Debug.Log("string(" + identifier + ") not exist!");
        return identifier;
    }
}
