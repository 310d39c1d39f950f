/*
 * A click sends a "FadeOut" message to the menu root; with no root set, the click does nothing.
 */
using UnityEngine;

using Holoville.HOTween;

public class CSStoreExitButtonScript : MonoBehaviour
{
    public GameObject m_MenuRoot;
    
    void OnClick()
    {
        if( m_MenuRoot == null )
        {
            return ;
        }
        
        m_MenuRoot.SendMessage( "FadeOut" );
    }
}
