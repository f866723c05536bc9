/*
 * Gives the current platform's enum name as text, e.g. LinuxPlayer.
 */
using UnityEngine;

namespace PromoPlugin
{
	public static class ServiceUtils
	{
		public static string GetPlatformName()
		{
			return Application.platform.ToString();
		}
	}
}
