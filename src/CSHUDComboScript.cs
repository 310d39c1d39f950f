/*
 * Animates the HUD combo counter. Each DoCombo slides the panel into view, sets the main label and
 * queues the current combo value. A larger copy label plays one scale-and-fade effect per queued
 * value, chained through the EffectFinish callback, while Update shakes the panel for the length
 * of each effect. The more values are queued, the shorter each effect, so a burst of combos
 * catches up quickly. DisableCombo drops the queue and slides the panel off to the right.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using Holoville.HOTween.Core;

public class CSHUDComboScript : MonoBehaviour
{
  public UILabel  m_ComboCount;
  public UILabel  m_ComboCountEffect;
  public UISprite m_ComboEffectSprite;
  
  protected Vector3  m_EffectScale;
  protected Vector3  m_StartPosition;
  protected bool     m_IsShake;
  protected float    m_Timer;

  /// <summary>
  /// Queue of combo values waiting to be shown; index 0 is the value currently playing.
  /// </summary>
  protected List<int> m_ComboCountList = new List<int>();
  protected float     m_BlendingBaseTime = 0.15f;
  protected float     m_BlendingTime = 0.15f;

  // Use this for initialization
  void Start ()
  {
    m_ComboCountList.Clear();
    m_EffectScale = m_ComboCountEffect.transform.localScale;
    m_ComboCountEffect.gameObject.SetActive(false);
  }
  
  // Update is called once per frame
  void Update ()
  {
    if (m_IsShake)
    {
      // Each axis is offset randomly within ±10 units every frame, and z adds the current z to the
      // start position's z.
      Vector3 pos = m_StartPosition + new Vector3(Random.Range(-10f, 10f), Random.Range(-10f, 10f), transform.localPosition.z);
      transform.localPosition = pos;
      
      transform.localRotation = Quaternion.Euler(0, 0, Random.Range(-2f, 2f));
      
      // Once the effect's duration has passed since PlayEffect, the shake stops and position,
      // scale and rotation snap back.
      if (Time.time - m_Timer >= m_BlendingTime)
      {
        m_Timer = 0f;
        m_IsShake = false;
        transform.localPosition = m_StartPosition;
        transform.localScale = Vector3.one;
        transform.localRotation = Quaternion.identity;
      }
    }
  }

  private void PlayEffect()
  {
    m_IsShake = true;
    m_Timer = Time.time;
    m_ComboCountEffect.gameObject.SetActive(true);
    // The effect length is divided by the queue size: 0.15 s for one value, 0.05 s with three
    // queued.
    m_BlendingTime = m_BlendingBaseTime / Mathf.Max(1, m_ComboCountList.Count);
    m_ComboCountEffect.text = m_ComboCountList[0].ToString();
    m_ComboCountEffect.transform.localScale = m_EffectScale * 3f;
    // The label's alpha starts at the duration value (0.05 to 0.15), so it begins nearly clear and
    // fades up to 1.
    m_ComboCountEffect.color = new Color(m_ComboCountEffect.color.r, m_ComboCountEffect.color.g, m_ComboCountEffect.color.b, m_BlendingTime);
    m_ComboCountEffect.effectColor = new Color(m_ComboCountEffect.effectColor.r, m_ComboCountEffect.effectColor.g, m_ComboCountEffect.effectColor.b, 0.25f);
    // Only the scale tween carries the EffectFinish callback, so its end marks the end of the
    // effect.
    CSCommonFunctionScript.LocalScaleTo(m_ComboCountEffect.transform, m_EffectScale, m_BlendingTime, EaseType.EaseOutQuart, EffectFinish);
    CSCommonFunctionScript.FontColorTo(m_ComboCountEffect, new Color(m_ComboCountEffect.color.r, m_ComboCountEffect.color.g, m_ComboCountEffect.color.b, 1f),
                                                           new Color(m_ComboCountEffect.effectColor.r, m_ComboCountEffect.effectColor.g, m_ComboCountEffect.effectColor.b, 1f),
                                                           m_BlendingTime, EaseType.EaseOutSine);
  }

  private void EffectFinish()
  {
    // The head is the value just shown; it is removed before the next queued value plays.
    if (m_ComboCountList.Count > 1)
    {
      m_ComboCountList.RemoveAt(0);
      PlayEffect();
    }
    else
    {
      m_ComboCountList.Clear();
      m_ComboCountEffect.gameObject.SetActive(false);
    }
  }

  public void DoCombo()
  {
    HOTween.Kill(this.transform);
    m_StartPosition = new Vector3(-150, 150, 0);
    CSCommonFunctionScript.LocalMoveTo(this.transform, m_StartPosition, 0.5f, EaseType.EaseOutQuart);
    
    m_ComboCountList.Add(CSSaveDataScript.m_GameplayCombo);
    
    m_ComboCount.text = CSSaveDataScript.m_GameplayCombo.ToString();
    // A playing effect picks up the new value when it finishes, so a new effect starts here only
    // when the label is idle.
    if (!m_ComboCountEffect.gameObject.activeSelf)
    {
      PlayEffect();
    }
  }
  
  public void DisableCombo()
  {
    // If an effect is playing, EffectFinish later finds the queue empty and hides the label.
    m_ComboCountList.Clear();
    
    HOTween.Kill(this.transform);
    CSCommonFunctionScript.LocalMoveTo(this.transform, new Vector3(850, 100, 0), 0.5f, EaseType.EaseOutBack);
  }
}
