using UnityEngine;

/// <summary>
/// Creates one trophy entry per title in a vertical list.
/// </summary>
public class CSTrophyScript : MonoBehaviour {
	
	//Trophy object
	public GameObject m_TrophyObject;
	
	//Trophy title list
	public string[] m_TrophyTitle;
	
	//Trophy description list
	public string[] m_TrophyDesc;
	
	//Trophy object list
	protected GameObject[] m_TrophyList;
	
	//Use this for initialization
	void Start () {
	
		//Get trophy number
		int count = m_TrophyTitle.Length;
				
		//Create trophy list
		m_TrophyList = new GameObject[count];
		
		//Create trophy
		for(int i = 0;i<count;i++){
		
			//Create trophy object
			m_TrophyList[i] = Instantiate(m_TrophyObject,Vector3.zero,Quaternion.identity) as GameObject;
			m_TrophyList[i].transform.parent = transform;
			// Entries stack downward 140 apart, so entry 3 sits at y -420.
			m_TrophyList[i].transform.localPosition = new Vector3(0,-140*i,0);
			m_TrophyList[i].transform.localScale = Vector3.one;
			
		}	
		
	}
	
}
