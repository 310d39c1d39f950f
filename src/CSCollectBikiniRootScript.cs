/*
 * Pages through the bikini database one entry at a time for the collection view. m_Index is the
 * current position, and each move forwards the entry's bikini type to
 * CSCollectBikiniControlScript. Prev and next are enabled or disabled at the two ends.
 */
using UnityEngine;

public class CSCollectBikiniRootScript : MonoBehaviour 
{	
	public GameObject m_Item;
	public Vector3 m_Offset;	
	
	public CSCollectBikiniControlScript m_CollectBikiniScript;
	
	public UIButton m_PreButton;
	public UIButton m_NextButton;	
	
	protected int m_Index = 0;
	
	public int Index
	{
		get
		{
			return m_Index;
		}
	}
	
	/// <summary>
	/// Shows the entry at the stored index rather than the first one, so reopening keeps the last
	/// page.
	/// </summary>
	void Initial()
	{
		CSDataBaseScript.CSBikiniData data = CSDataBaseScript.instance.m_BikiniDataArray[m_Index];
		
		m_CollectBikiniScript.SwitchBikini(data.m_BikiniType);	
		RefreshButton();
	}
	
	void Disable()
	{
		
	}			
	
	/// <summary>
	/// Both buttons are enabled first, then at most one is turned off: prev at index 0, next at the
	/// last index.
	/// </summary>
	void RefreshButton()
	{		
		m_PreButton.isEnabled = true;
		m_NextButton.isEnabled = true;
		
		if(m_Index == 0)
		{
			m_PreButton.isEnabled = false;
		}
		else if(m_Index >= (CSDataBaseScript.instance.m_BikiniDataArray.Length - 1))
		{
			m_NextButton.isEnabled = false;
		}
	}
	
	/// <summary>
	/// Steps one entry forward or back. At either end it returns before changing the view or the
	/// buttons; for example, with 5 entries, next at index 4 does nothing.
	/// </summary>
	public void SwitchBikini(bool next)
	{
		if(next)
		{
			//already the last one
			if(m_Index >= (CSDataBaseScript.instance.m_BikiniDataArray.Length - 1))
			{
				return;
			}
			
			m_Index ++;
			
			CSDataBaseScript.CSBikiniData data = CSDataBaseScript.instance.m_BikiniDataArray[m_Index];
		
			m_CollectBikiniScript.SwitchBikini(data.m_BikiniType);									
		}
		else
		{
			//already the least one
			if(m_Index == 0)
			{
				return;
			}
			
			m_Index --;
			
			CSDataBaseScript.CSBikiniData data = CSDataBaseScript.instance.m_BikiniDataArray[m_Index];
		
			m_CollectBikiniScript.SwitchBikini(data.m_BikiniType);							
		}
		
		RefreshButton();
	}
}
