/*
 * Turns this object into a full-stretch mask. Awake sets its UIStretch to stretch both ways and
 * disables any UIButton, UIButtonScale and UIButtonOffset on it, so clicks on the mask get no
 * button visuals.
 */
using UnityEngine;

[RequireComponent(typeof(UIStretch))]
public class CSBackMaskScript : MonoBehaviour
{
    void Awake()
    {
        UIStretch istretch = GetComponent<UIStretch>();
        if (istretch)
        {
            istretch.style = UIStretch.Style.Both;
        }
        UIButton iuibtn = GetComponent<UIButton>();
        if (iuibtn)
        {
            iuibtn.enabled = false;
        }
        UIButtonScale iuiscl = GetComponent<UIButtonScale>();
        if (iuiscl)
        {
            iuiscl.enabled = false;
        }
        UIButtonOffset iuioft = GetComponent<UIButtonOffset>();
        if (iuioft)
        {
            iuioft.enabled = false;
        }
    }
}
