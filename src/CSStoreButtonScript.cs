/*
 * A store tab button. A click asks the store menu to show this button's item type and plays the
 * click sound. ButtonMoveToPrepare tweens the button to its prepare position, shifted by any reset
 * offset. ButtonMoveToFocus tweens it to one fixed spot.
 */
using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;

public class CSStoreButtonScript : MonoBehaviour
{
    public enum STORE_TYPE
    {
        ANGEL_BUTTON,
        ITEM_BUTTON,
        BIKINI_BUTTON,
        SWIMRING_BUTTON,
        STONE_BUTTON,
    }

    public Vector3 m_InitialPosition;

    public Vector3 m_PreparePosition;

    public CSStoreMenuControlScript m_StoreMenuControlScript;

    public STORE_TYPE m_Type = STORE_TYPE.ANGEL_BUTTON;

    void OnClick()
    {
        if( m_StoreMenuControlScript == null )
        {
            return;
        }

        m_StoreMenuControlScript.ChangeStoreItem( m_Type );
        CSAudioManager.PlaySound( (int)CSAudioManager.AUDIO_ID.CLICK );
    }

    void ButtonMoveToPrepare()
    {
        CSResetPositionScript resetScript = GetComponent<CSResetPositionScript>();
        Vector3 offset = Vector3.zero;

        if( resetScript != null )
        {
            // Without a CSResetPositionScript the offset stays zero. Example: prepare (100,200,0)
            // with offset (0,-50,0) targets (100,150,0).
            offset = resetScript.GetOffset();
        }

        Vector3 target = m_PreparePosition + offset;

        CSCommonFunctionScript.LocalMoveTo(  transform, target, 1f, EaseType.EaseOutQuad, null, 0);
    }

    void ButtonMoveToFocus()
    {
        // The focus spot is the same for every button type.
        Vector3 target = new Vector3( -250f, 320f, 0f );

        CSCommonFunctionScript.LocalMoveTo(  transform, target, 1f, EaseType.EaseOutQuad, null, 0);
    }
}
