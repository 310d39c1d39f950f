/*
 * Marks a pipe attachment point, linking back to its owning pipe.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CSPipeDummyScript : MonoBehaviour
{
	public CSSlidePipeScript	m_pipe;
}
