using UnityEngine;

/// <summary>
/// Declares private sprite and label fields for a swim ring's icon, name, description and prices;
/// nothing shown assigns or reads them.
/// </summary>
public class CSItemOverSwimringScript : MonoBehaviour {

	private UISprite m_SwimringIcon;
	private UISprite m_RentIcon;
	private UISprite m_BuyIcon;
		
	private UILabel m_SwimringName;
	private UILabel m_SwimringDesc;
	private UILabel m_RentPrice;
	private UILabel m_BuyPrice;

	/// <summary>
	/// Constructor
	/// </summary>		
	public CSItemOverSwimringScript() {
	}
}
