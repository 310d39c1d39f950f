/*
 * Handles a click on a shop tab. It picks a panel key from words in this object's own name and
 * sends it to the target object as a "Switch" message. It then plays the click sound and spawns a
 * sprite effect at the button, sized to the shared button-click size.
 */
using UnityEngine;

public class CSShopPanelButtonScript : MonoBehaviour
{
    public GameObject m_IvokeObjet;

    void OnClick()
    {
        // The checks run in order and the first match wins, e.g. a name containing both "Girl" and
        // "Item" sends "Angel". "Girl" maps to "Angel" and "Piggy" maps to "IAP".
        if (gameObject.name.Contains("Bikini"))
        {
            if (m_IvokeObjet)
            {
                // DontRequireReceiver means nothing is reported if the target has no Switch
                // method.
                m_IvokeObjet.SendMessage("Switch", "Bikini", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name.Contains("Girl"))
        {
            if (m_IvokeObjet)
            {
                m_IvokeObjet.SendMessage("Switch", "Angel", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name.Contains("Item"))
        {
            if (m_IvokeObjet)
            {
                m_IvokeObjet.SendMessage("Switch", "Item", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name.Contains("Scene"))
        {
            if (m_IvokeObjet)
            {
                m_IvokeObjet.SendMessage("Switch", "Scene", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (gameObject.name.Contains("Piggy"))
        {
            if (m_IvokeObjet)
            {
                m_IvokeObjet.SendMessage("Switch", "IAP", SendMessageOptions.DontRequireReceiver);
            }
        }

         // The sound and the effect play even when no name matched or no target is set.
         CSAudioManager.PlaySound( (int)CSAudioManager.AUDIO_ID.CLICK );

         GameObject effect = CSEffectManagerScript.PlaySprite(0, transform, CSEffectManagerScript.CAMERA_TYPE.CAMERA_2D);
         HTSpriteSheet spriteSheet = effect.GetComponent<HTSpriteSheet>();

         if (spriteSheet)
         {
             // Giving the start and end the same value keeps the effect at one fixed size.
             spriteSheet.sizeStart = CSGlobalDefineScript.m_UIButtonClickEffectSize;
             spriteSheet.sizeEnd = CSGlobalDefineScript.m_UIButtonClickEffectSize;
         }
    }
}
