/*
 * Waiting overlay reachable through static calls: Awake registers the instance, Start hides it,
 * and Show toggles it, spinning the sprite while visible; with no live instance, Show does
 * nothing.
 */
using UnityEngine;

public class CSIAPWaitingScript : MonoBehaviour 
{
	public UILabel		m_message;
	public UISprite 	m_procress;
	
	private static CSIAPWaitingScript s_instance;
	
	void Awake() 
	{
		s_instance = this;
	}

	void OnDestroy() 
	{
		// Clears the slot only if this object holds it, so a newer instance is not unregistered.
		if (s_instance == this) 
		{
			s_instance = null;
		}
	}
	
	void Start () 
	{
		this.gameObject.SetActive(false);
	}

	private void SetVisible(bool isShow, string message)
	{
		m_message.text = message;
		SetVisible(isShow);
	}
	
	private void SetVisible(bool isShow)
	{
		this.gameObject.SetActive(isShow);
		
		// Stops any earlier spin first, so repeated shows never stack tweens.
		Holoville.HOTween.HOTween.Kill(m_procress.transform);
		if(isShow)
		{
			// Relative 360-degree turn per second, looping forever.
			Holoville.HOTween.HOTween.To(m_procress.transform, 1.0f, new Holoville.HOTween.TweenParms().Prop("localRotation", new Vector3(0.0f, 0.0f, 360.0f), true).Ease(Holoville.HOTween.EaseType.Linear).Loops(-1, Holoville.HOTween.LoopType.Incremental));
		}
	}
	
	
	public static bool isShow { get { return s_instance != null && s_instance.gameObject.activeSelf; } }
	public static void Show(bool isShow, string message)
	{
		if(s_instance != null)
		{
			s_instance.SetVisible(isShow, message);
		}
	}
	public static void Show(bool isShow)
	{
		if(s_instance != null)
		{
			s_instance.SetVisible(isShow);
		}
	}
}
