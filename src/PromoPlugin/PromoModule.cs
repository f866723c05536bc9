/*
 * Keeps the publisher name for the store, reachable through Instance once the component wakes.
 */
using UnityEngine;

namespace PromoPlugin
{
	public class PromoModule : MonoBehaviour
	{
		public static PromoModule Instance;

		public string publisher;

		private void Awake()
		{
			Instance = this;
		}

		public string GetPublisher()
		{
			return publisher;
		}
	}
}
