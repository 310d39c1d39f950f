using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Slides a sub panel between two local positions; fading out destroys this object, not only the
/// panel.
/// </summary>
public class CSSubPanelFadeScript : MonoBehaviour {
	
	//Sub panel to move
	public GameObject m_Panel;
	
	//Fade from position
	public Vector3 m_FromPosition;
	
	//Fade to position
	public Vector3 m_ToPosition;
	
	//Call when fade out finish
	void FadeOutFinish () {
		Destroy(gameObject);	
	}
	
	//Call when fade out
	void FadeOut () {
		
		//No panel to move
		if(m_Panel == null){
			return;		
		}
		
		//Set position
		m_Panel.transform.localPosition = m_ToPosition;
		
		//Set panel move
		HOTween.Kill(m_Panel.transform);
		TweenParms pram = new TweenParms();
		pram.AutoKill(true);
		pram.Prop("localPosition",m_FromPosition);
		pram.Ease(EaseType.EaseInBack);
		pram.OnComplete(FadeOutFinish);
		HOTween.To(m_Panel.transform,0.5f,pram);			
		
	}
	
	//Call when fade in
	void FadeIn () {
		
		//No panel to move
		if(m_Panel == null){
			return;		
		}
		
		//Set position
		m_Panel.transform.localPosition = m_FromPosition;
		
		//Set panel move
		HOTween.Kill(m_Panel.transform);
		TweenParms pram = new TweenParms();
		pram.AutoKill(true);
		pram.Prop("localPosition",m_ToPosition);
		pram.Ease(EaseType.EaseOutQuad);
		HOTween.To(m_Panel.transform,0.5f,pram);				
		
	}
		
}
