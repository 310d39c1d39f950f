// Stand-in for the Hedgehog Team sprite-sheet effect: a component holding the sizes its callers set; it draws nothing.
using UnityEngine;

public class HTSpriteSheet : MonoBehaviour
{
	public Vector3 sizeStart = Vector3.one;
	public Vector3 sizeEnd = Vector3.one;
}
