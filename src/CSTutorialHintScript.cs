/*
 * Shows a timed tutorial hint that highlights the gameplay UI elements named by a UI_POINTER.
 * SetContent supplies the duration, the hint key and the pointer, and it must run before Start
 * because Start localizes the hint text. When the scale-in tween finishes, the chosen anchors are
 * shown with a looping red-to-black flash, and the countdown starts. When the time runs out, the
 * sub panel is hidden; FadeOut stops the countdown, hides every anchor, shrinks the hint and
 * destroys it.
 */
using UnityEngine;

public class CSTutorialHintScript : MonoBehaviour {
    public enum UI_POINTER
    {
		NONE,
        PAUSE_BUTTON,
		BUBBLE_ITEM_BUTTON,
		MAGNETIC_ITEM_BUTTON,
		WING_ITEM_BUTTON,
        ARROW_BUTTON,
        LIKE_BAR,
        COMBO,
        SCORE,
        TIMER,
    }
	public	UIAnchor	m_Score;
	public	UIAnchor	m_Timer;
	public	UIAnchor	m_Pause;
	public	UIAnchor	m_LeftArrow;
	public	UIAnchor	m_RightArrow;
	public	UIAnchor	m_Combo;
	public	UIAnchor	m_LikeBar;
	public	UIAnchor	m_BubbleItm;
	public	UIAnchor	m_MagenticItem;
	public	UIAnchor	m_WingItem;

	float m_time = 0.0f;
	UI_POINTER m_pointer = UI_POINTER.NONE;
	/// <summary>
	/// This stays false until the fade-in completes, so the countdown starts only after the hint is
	/// fully shown.
	/// </summary>
	bool m_canUpdate = false;

	UIAnchor[] m_anchors;
	
	string m_hint = string.Empty;
	// Use this for initialization
	void Start () {
		UILabel label = GetComponentInChildren<UILabel>();
		if(label != null) {
			label.text = CSLocalizedStringScript.GetString(m_hint);
		}

		// By default this collects only anchors that are active at Start, and FadeOut later hides
		// those same anchors.
		m_anchors = GetComponentsInChildren<UIAnchor>();
		foreach(UIAnchor anchor in m_anchors) {
			anchor.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(m_canUpdate == false) {
			return;
		}

		// Time.deltaTime follows Time.timeScale, so the countdown halts while the scale is 0. Once
		// it drops below zero, HideSubPanel is called every frame until FadeOut clears
		// m_canUpdate.
		m_time -= Time.deltaTime;
		if(m_time < 0.0f) {
			CSPanelControllerScript.HideSubPanel();
		}
	}

	void FadeIn() {
		transform.localScale = Vector3.zero;
		CSCommonFunctionScript.LocalScaleTo(transform, Vector3.one, 0.2f, Holoville.HOTween.EaseType.Linear, FadeInFinish, 0.0f, true);
	}
	
	void FadeInFinish() {
        // There are two slots because ARROW_BUTTON lights both arrows. NONE and the other single
        // targets leave one or both slots null, and null slots are skipped.
        UIAnchor[] anchors = new UIAnchor[2];
        switch (m_pointer)
        {
            case UI_POINTER.PAUSE_BUTTON:
                anchors[0] = m_Pause;
                break;
            case UI_POINTER.BUBBLE_ITEM_BUTTON:
                anchors[0] = m_BubbleItm;
                break;
            case UI_POINTER.MAGNETIC_ITEM_BUTTON:
                anchors[0] = m_MagenticItem;
                break;
            case UI_POINTER.WING_ITEM_BUTTON:
                anchors[0] = m_WingItem;
                break;
            case UI_POINTER.ARROW_BUTTON:
                anchors[0] = m_LeftArrow;
                anchors[1] = m_RightArrow;
                break;
            case UI_POINTER.LIKE_BAR:
                anchors[0] = m_LikeBar;
                break;
            case UI_POINTER.COMBO:
                anchors[0] = m_Combo;
                break;
            case UI_POINTER.SCORE:
                anchors[0] = m_Score;
                break;
            case UI_POINTER.TIMER:
                anchors[0] = m_Timer;
                break;
        }

        foreach (UIAnchor anchor in anchors)
        {
            if (anchor != null)
            {
                anchor.gameObject.SetActive(true);
                UISprite sprite = anchor.GetComponentInChildren<UISprite>();
                if (sprite != null)
                {
                    sprite.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);
                    // The color goes from red to black and back forever (-1 loops, yoyo) until the
                    // hint is destroyed.
                    Holoville.HOTween.HOTween.To(sprite, 0.4f,
                        new Holoville.HOTween.TweenParms().AutoKill(true)
                            .Prop("color", new Color(0.0f, 0.0f, 0.0f, 1.0f))
                            .Ease(Holoville.HOTween.EaseType.Linear)
                            .Delay(0.0f)
                            .Loops(-1, Holoville.HOTween.LoopType.Yoyo)
                            );
                }
            }
        }
		m_canUpdate = true;
	}
	
	void FadeOut() {
		m_canUpdate = false;
		foreach(UIAnchor anchor in m_anchors) {
			anchor.gameObject.SetActive(false);
		}
		CSCommonFunctionScript.LocalScaleTo(transform, Vector3.zero, 0.3f, Holoville.HOTween.EaseType.EaseInCubic, FadeOutFinish, 0.0f, true);
	}
	
	void FadeOutFinish() {
		GameObject.Destroy(gameObject);
	}
	

    /// <summary>
    /// This must be called before Start, which reads m_hint. The time is in seconds, counted after
    /// the fade-in ends.
    /// </summary>
    public void SetContent(float time, string hint, UI_POINTER pointer)
    {
        m_time = time;
        m_hint = hint;
        m_pointer = pointer;
    }
}
