/*
 * Handles an NGUI click on a button whose GameObject name selects the action. For Credit or
 * Trophy, it sends a matching Switch message to m_IvokeObjet, such as CSContentScript. Every
 * click, including Facebook, plays the click sound and a 2D sprite effect at the button.
 */
using UnityEngine;

/// <summary> 鈕扣按下後，變化 Panel 到指定的類別，或是做指定這個類別內的方法 </summary>
public class CSOtherPanelButtonScript : MonoBehaviour {
    public GameObject m_IvokeObjet; //被呼叫的物件與類別

    /// <summary>
    /// The checks use Contains on the object name in order, so a name such as "CreditButton"
    /// matches, and Credit wins if a name holds both words.
    /// </summary>
    void OnClick() {
        //case Credit
        if (name.Contains("Credit")) {
            if (m_IvokeObjet) {
                // DontRequireReceiver keeps the message from raising an error when no component on
                // the target has Switch.
                m_IvokeObjet.SendMessage("Switch", "Credit", SendMessageOptions.DontRequireReceiver);
            }
        }
        //case Facebook
        else if (name.Contains("Facebook")) { }
        //case Trophy
        else if (name.Contains("Trophy")) {
            if (m_IvokeObjet) {
                m_IvokeObjet.SendMessage("Switch", "Trophy", SendMessageOptions.DontRequireReceiver);
            }
        }

        CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);

        //Effect
        GameObject spriteEffectGameObject = CSEffectManagerScript.PlaySprite(
            0,
            this.transform,
            CSEffectManagerScript.CAMERA_TYPE.CAMERA_2D
            );
        {
            HTSpriteSheet spriteSheet = spriteEffectGameObject.GetComponent<HTSpriteSheet>();
            if (spriteSheet) {
                // The start and end sizes are the same value, so the sprite sheet keeps one size
                // while it plays.
                spriteSheet.sizeStart = CSGlobalDefineScript.m_UIButtonClickEffectSize;
                spriteSheet.sizeEnd = CSGlobalDefineScript.m_UIButtonClickEffectSize;
            }
        }
    }
}
