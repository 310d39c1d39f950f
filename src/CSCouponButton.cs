using UnityEngine;

public class CSCouponButton : MonoBehaviour {
	
	public GameObject	m_StageMenu;
	public GameObject	m_MenuRoot;
	protected GameObject m_StageMenuInstance;
	
	public CSCouponButton()
	{

	}//End:Constructor

	void OnDestroy()
	{
		Destroy(m_StageMenuInstance);
	}
	
	/// <summary>
	/// Opens the coupon page held in save data and plays the click sound; it never checks fade state,
	/// so it responds even while menus are moving.
	/// </summary>
	void OnClick()
	{
        Debug.Log("coupon click");
        CSEtceteraScript.ShowWebPage(CSSaveDataScript.m_CouponUrl);
        CSAudioManager.PlaySound((int)CSAudioManager.AUDIO_ID.CLICK);
	}//End:OnClick()
	
}//End:Class
