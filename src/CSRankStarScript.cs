/*
 * Shows a rank as up to three stars: Initial activates the stars for the rank, scales the object
 * up from half size with a bounce, and fades each active star from clear to white over 0.75
 * seconds. Disable and FadeOutFinish both deactivate the object.
 */
using UnityEngine;

public class CSRankStarScript : MonoBehaviour {

	public UISprite[]				m_RankStar;

	void StarFadeIn(UISprite sprite)
	{
		// Stopping earlier tweens on the sprite keeps an unfinished fade from overwriting the
		// reset alpha.
		Holoville.HOTween.HOTween.Kill (sprite);
		sprite.color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
		CSCommonFunctionScript.ColorTo (sprite,
		                                Color.white,
		                                0.75f,
		                                Holoville.HOTween.EaseType.EaseOutSine,
		                                null);
	}
	
	void Initial (CSGlobalDefineScript.STARRNAK_TYPE rank)
	{
		SetRank (rank);
		Holoville.HOTween.HOTween.Kill (transform);
		transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		CSCommonFunctionScript.LocalScaleTo
			(transform, Vector3.one, 0.75f, Holoville.HOTween.EaseType.EaseOutBounce, null);
		
		// Three stars uses every array entry, while two and one star use fixed slots 0 and 1. Any
		// other rank fades no star.
		if (rank == CSGlobalDefineScript.STARRNAK_TYPE.RANK_3STAR) {
			for (int i = 0 ; i < m_RankStar.Length ; i ++)
				StarFadeIn (m_RankStar [i]);
		} else if (rank == CSGlobalDefineScript.STARRNAK_TYPE.RANK_2STAR) {
			StarFadeIn (m_RankStar [0]);
			StarFadeIn (m_RankStar [1]);
		} else if (rank == CSGlobalDefineScript.STARRNAK_TYPE.RANK_1STAR) {
			StarFadeIn (m_RankStar [0]);
		}
	}
	
	void Disable()
	{
		gameObject.SetActive (false);
	}

	void FadeOutFinish()
	{
		gameObject.SetActive (false);
	}

	void SetRank(CSGlobalDefineScript.STARRNAK_TYPE rank)
	{
		// Hiding every star first means a lower rank shown after a higher one leaves no extra
		// stars visible.
		for (int i = 0 ; i < m_RankStar.Length ; i ++)
			m_RankStar [i].gameObject.SetActive (false);

		if (rank == CSGlobalDefineScript.STARRNAK_TYPE.RANK_3STAR) {
			for (int i = 0 ; i < m_RankStar.Length ; i ++)
				m_RankStar [i].gameObject.SetActive (true);
		} else if (rank == CSGlobalDefineScript.STARRNAK_TYPE.RANK_2STAR) {
			m_RankStar [0].gameObject.SetActive (true);
			m_RankStar [1].gameObject.SetActive (true);
		} else if (rank == CSGlobalDefineScript.STARRNAK_TYPE.RANK_1STAR) {
			m_RankStar [0].gameObject.SetActive (true);
		}
	}
}
