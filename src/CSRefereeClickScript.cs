/*
 * Hides the current sub panel when this object is clicked.
 */
using UnityEngine;

public class CSRefereeClickScript : MonoBehaviour
{
    void OnClick()
    {
        CSPanelControllerScript.HideSubPanel();
    }
}
