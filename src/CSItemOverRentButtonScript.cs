using UnityEngine;


/// <summary>
/// Holds only an empty public constructor and adds no behaviour.
/// </summary>
public class CSItemOverRentButtonScript : MonoBehaviour {
	
	/// <summary>
	/// Constructor
	/// </summary>		
	public CSItemOverRentButtonScript() {

	}
}
