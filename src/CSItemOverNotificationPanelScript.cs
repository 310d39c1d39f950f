/*
 * Shows a notice that fades in and bounces from half to full scale over 0.5 seconds. When that
 * ends, WaitHide queues the reverse fade and shrink after a 3-second delay. Hide does the same at
 * once. Both paths end in Finish, which runs the callback given to Show and then deactivates the
 * panel.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class CSItemOverNotificationPanelScript : MonoBehaviour {

	public UIPanel m_MyPanel;
	public UILabel m_Message;
	/// <summary>
	/// Each Show replaces this, and it may be null.
	/// </summary>
	private System.Action m_callback;

	public void Show(string message, System.Action callback = null) {
		this.gameObject.SetActive(true);
		m_Message.text = message;
		m_callback = callback;
		
		if(m_MyPanel != null)
		{
			m_MyPanel.alpha = 0.0f;
			CSCommonFunctionScript.BlendingToOne(m_MyPanel,
												 "alpha",
			                                     0.5f,
			                                     EaseType.EaseOutSine,
			                                     null,
												 0);
		}
		// Starting at half scale gives the bounce room to grow back to full size.
		this.transform.localScale = Vector3.one * 0.5f;
		CSCommonFunctionScript.LocalScaleTo(this.transform,
		                                    Vector3.one,
		                                    0.5f,
		                                    EaseType.EaseOutBounce,
		                                    new TweenDelegate.TweenCallback(WaitHide),
		                                    0);
	}
	
	public void Hide() {
		if(m_MyPanel != null)
		{
			CSCommonFunctionScript.BlendingToZero(m_MyPanel,
												 "alpha",
			                                     0.5f,
			                                     EaseType.EaseOutSine,
			                                     null,
												 0);
		}
		CSCommonFunctionScript.LocalScaleTo(this.transform,
		                                    Vector3.one * 0.5f,
		                                    0.5f,
		                                    EaseType.EaseInBack,
		                                    new TweenDelegate.TweenCallback(Finish),
		                                    0);
	}
	
	//等三秒後，在0.5秒內淡出並縮到1/2，然後隱藏
	void WaitHide() {
		if(m_MyPanel != null)
		{
			CSCommonFunctionScript.BlendingToZero(m_MyPanel,
												 "alpha",
			                                     0.5f,
			                                     EaseType.EaseOutSine,
			                                     null,
												 3);
		}
		CSCommonFunctionScript.LocalScaleTo(this.transform,
		                                    Vector3.one * 0.5f,
		                                    0.5f,
		                                    EaseType.EaseInBack,
		                                    new TweenDelegate.TweenCallback(Finish),
		                                    3);
	}
	
	void Finish() {
		// The callback runs on either closing path, before the panel is deactivated.
		if(m_callback != null)
		{
			m_callback();
		}
		this.gameObject.SetActive(false);
	}
}
