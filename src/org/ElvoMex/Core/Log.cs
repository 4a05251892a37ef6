/*
 * Passes info and warning messages on to Unity's Debug log.
 */
using UnityEngine;

namespace org.ElvoMex.Core
{
	public static class Log
	{
		public static void Info(string message) => Debug.Log(message);

		public static void Warn(string message) => Debug.LogWarning(message);
	}
}
