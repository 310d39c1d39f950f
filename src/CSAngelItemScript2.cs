/*
 * Holds one angel entry's name sprite, photo sprite and angel type, which
 * CSAngelItemManagerScript2 fills in.
 */
using UnityEngine;

public class CSAngelItemScript2 : MonoBehaviour
{
    public UISprite m_AngelName;
    public UISprite m_AngelPhoto;
    public CSGlobalDefineScript.ANGEL_TYPE m_AngelType;

}//End:Class
