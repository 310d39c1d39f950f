using UnityEngine;

/// <summary>
/// Why CSSocketClient lost or could not open its connection.
/// </summary>
public enum CSSocketErrorCode
{
	SOCKET_BROKEN,
	CONNECT_FAILED,
}
