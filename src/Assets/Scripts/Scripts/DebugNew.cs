/*
 * A static wrapper that forwards any message to Debug.LogError.
 */
using UnityEngine;

public class DebugNew
{
	public static void LogError(object message)
	{
		Debug.LogError(message);
	}
}
