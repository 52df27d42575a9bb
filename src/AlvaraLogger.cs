/*
 * Wraps Unity's Debug logging behind one static switch. Each method passes its message, exception
 * and optional context object to the matching Debug call, but only while bDebug is true.
 */
using System;
using UnityEngine;


public class AlvaraLogger
{
	/// <summary>
	/// This flag is shared by all callers and starts true. SetDebug, or a direct assignment,
	/// silences every log, warning, error and exception call at once.
	/// </summary>
	public static bool bDebug = true;

	public static void SetDebug(bool bValue)
	{
		bDebug = bValue;
	}

	public static void Log(String info)
	{
		if (bDebug == true)
			Debug.Log(info);
	}

	public static void Log(String info, UnityEngine.Object obj)
	{
		if (bDebug == true)
			Debug.Log(info, obj);
	}

	public static void LogWarning(String info, UnityEngine.Object obj)
	{
		if (bDebug == true)
			Debug.LogWarning(info, obj);
	}

	public static void LogWarning(String info)
	{
		if (bDebug == true)
			Debug.LogWarning(info);
	}

	public static void LogError(String info)
	{
		if (bDebug == true)
			Debug.LogError(info);
	}

	public static void LogError(String info, UnityEngine.Object obj)
	{
		if (bDebug == true)
			Debug.LogError(info, obj);
	}

	public static void LogException(Exception info)
	{
		if (bDebug == true)
			Debug.LogException(info);
	}

	public static void LogException(Exception info, UnityEngine.Object obj)
	{
		if (bDebug == true)
			Debug.LogException(info, obj);
	}
}
