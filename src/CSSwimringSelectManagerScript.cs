using UnityEngine;

/// <summary>
/// Lays out a fixed count of 14 select items regardless of data.
/// </summary>
public class CSSwimringSelectManagerScript : MonoBehaviour {

	//Swimring select object
	public GameObject m_SwimringSelectItem;
	
	//Swimring select offset
	public Vector3 m_Offset;
	
	// Use this for initialization
	void Start () {
		
		//Swimring select count
		int count = 0;
		
		for(int i = 0;i<14;i++){
			
			//Create swimring select item
			GameObject item = Instantiate(m_SwimringSelectItem,Vector3.zero,Quaternion.identity) as GameObject;			
			
			//Set item offset and scale
			item.transform.parent = transform;
			item.transform.localPosition = m_Offset*i;
			item.transform.localScale = Vector3.one;
			
			//Increase
			count++;
			
		}
		
		//Set scroll bounds
		BoxCollider collider = GetComponent<BoxCollider>();
		if(collider){
			// With 14 items and offset x 100 the width is 100*14*2+700 = 3500.
			collider.size = new Vector3(m_Offset.x*count*2.0f + 700.0f,m_Offset.y*count*2.0f + 640.0f,0.0f);
		}		
	
	}	

}
