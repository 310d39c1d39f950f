/*
 * Empty component whose Initial method does nothing when called.
 */
using UnityEngine;

public class CSAngelStoreScript : MonoBehaviour 
{
	void Initial () 
	{
	
	}
}
