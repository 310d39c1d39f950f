// Stand-in for the FingerGestures touch plugin: the drag event the main menu listens to; the stand-in engine has no touch input, so nothing raises it.
using UnityEngine;

public static class FingerGestures
{
	public delegate void DragMoveEventHandler(Vector2 fingerPos, Vector2 delta);

	public static event DragMoveEventHandler OnDragMove;
}
