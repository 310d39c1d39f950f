/*
 * Fills a bikini detail view at Start. The data comes from the database entry for
 * CSSelectScript.m_SelectBikini and covers the name, icon, four attribute values and the rent and
 * buy prices.
 */
using UnityEngine;

public class CSItemOverBikiniScript : MonoBehaviour {
	
	public UISprite m_BikiniIcon;
	public UISprite m_RentIcon;
	public UISprite m_BuyIcon;
	public UISprite m_ArtSprite;
	public UISprite m_MoeSprite;
	public UISprite m_CreativeSprite;
	public UISprite m_SexySprite;
	public UILabel m_BikiniName;
	public UILabel m_ArtValue;
	public UILabel m_MoeValue;
	public UILabel m_CreativeValue;
	public UILabel m_SexyValue;
	public UILabel m_RentPrice;
	public UILabel m_BuyPrice;
	public GameObject m_GetObject;

	// Use this for initialization
	void Start () 
	{
		// The get object is hidden on every start.
		m_GetObject.SetActive(false);
		SetLabel();
		SetSprite();
	}

	
	//設定屬性labal與Sprite
	void SetAttribute(UISprite atticon, UILabel attplus, int val) {
		// Zero or negative values grey the icon at half alpha and hide the label; a value of 3
		// shows the icon at full colour with "x3".
		if(val <= 0)
		{
			atticon.color = new Color(0.5f,0.5f,0.5f,0.5f);
			attplus.gameObject.SetActive(false);
		}	
		else
		{
			atticon.color = new Color(1.0f,1.0f,1.0f,1.0f);
			attplus.gameObject.SetActive(true);
			attplus.text = "x" + val;
		}
	}
	
		
	void SetLabel() {
		// SetLabel and SetSprite each look up the same database entry separately.
		CSDataBaseScript.CSBikiniData bikiniDB = CSDataBaseScript.instance.GetBikiniData(CSSelectScript.m_SelectBikini.m_BikiniType);
		m_BikiniName.text = bikiniDB.m_BikiniNameCHT;
		SetAttribute(m_ArtSprite, m_ArtValue, bikiniDB.m_BikiniArtValue);
		SetAttribute(m_MoeSprite, m_MoeValue, bikiniDB.m_BikiniMoeValue);
		SetAttribute(m_CreativeSprite, m_CreativeValue, bikiniDB.m_BikiniCreativeValue);
		SetAttribute(m_SexySprite, m_SexyValue, bikiniDB.m_BikiniSexyValue);
		
		m_RentPrice.text = bikiniDB.m_RentPrice.ToString();
		m_BuyPrice.text = bikiniDB.m_BuyPrice.ToString();
	}
		
	//設定按鈕Sprite
	void SetSprite() {
		CSDataBaseScript.CSBikiniData bikiniDB = CSDataBaseScript.instance.GetBikiniData(CSSelectScript.m_SelectBikini.m_BikiniType);
		//體操服Sprite
		m_BikiniIcon.spriteName = bikiniDB.m_BikiniIconName;
		//租借&購買Sprite
		if( bikiniDB.m_BuyType == CSGlobalDefineScript.ITEMBUY_TYPE.BOTH_TYPE)
		{
			
		}else if(bikiniDB.m_BuyType == CSGlobalDefineScript.ITEMBUY_TYPE.RENTBUYBYCOIN_TYPE)
		{
			m_BuyIcon.spriteName="UICOIN";
		}
	}
}
