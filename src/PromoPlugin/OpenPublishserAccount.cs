/*
 * Opens the publisher's store page for the alias from PromoModule, then logs an analytics event if
 * the analytics singleton exists.
 */
using System;
using UnityEngine;

namespace PromoPlugin
{
	public class OpenPublishserAccount : MonoBehaviour
	{
		private const string android_market_url = "market://search?q=pub:";
		private const string ios_market_url = "itms-apps://itunes.apple.com/developer/";
		private const string wp_market_url = "ms-windows-store:search?publisher=";

		public void Action()
		{
			Application.OpenURL(GetURL(PromoModule.Instance.GetPublisher()));
			// The URL opens before this check, so missing analytics skips only the event.
			if (GoogleAnalytics.Instance != null)
				GoogleAnalytics.Instance.LogEvent("OpenURL " + ServiceUtils.GetPlatformName() + ": MoreGames", "Promo", "ver_" + 12, 0);
			else
				Debug.Log("PromoModule: GoogleAnalytics not initialised");
		}

		private string GetURL(string acc_alias)
		{
			return android_market_url + acc_alias;
		}
	}
}
