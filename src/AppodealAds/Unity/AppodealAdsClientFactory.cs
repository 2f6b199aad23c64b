/*
 * Supplies the Appodeal client implementation; every call returns a new Android client.
 */
using UnityEngine;
using AppodealAds.Unity.Common;
using AppodealAds.Unity.Android;

namespace AppodealAds.Unity
{
	class AppodealAdsClientFactory
	{
		public AppodealAdsClientFactory ()
		{
		}

		internal static IAppodealAdsClient GetAppodealAdsClient() {
                return new AndroidAppodealClient();
		}
	}
}
