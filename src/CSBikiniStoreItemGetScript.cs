using UnityEngine;

public class CSBikiniStoreItemGetScript : MonoBehaviour 
{
	// Update is called once per frame
	void			Update () 
	{
		// Turns about 0.5 radians per second around the local z axis, independent of frame rate.
		transform.RotateAroundLocal ( Vector3.forward, Time.deltaTime  * 0.5f );
	}
}
