/*
 * Watches for a collider on the "angel" layer entering this trigger, and if the current module is
 * a gameplay module in sliding play, asks that module to run SlidingFinish.
 */
using UnityEngine;

public class CSFinishLineScript : MonoBehaviour 
{   
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer ("angel"))
        {
            GameObject module = CSModuleSystemInterface.Instance.CurrentModule();
            CSGamePlayModule gameplayModule = module.GetComponent<CSGamePlayModule>();
            if (gameplayModule != null && gameplayModule.PlayType == CSGamePlayModule.PLAY_TYPE.SLIDING)
            {
                module.SendMessage("SlidingFinish",SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
