/*
 * Stand-in for the Appodeal ad SDK: the Api facade forwards to the client that the project's
 * AppodealAdsClientFactory hands out, and AndroidAppodealClient is a local ad network with no
 * network behind it. It logs what it is asked to do.
 */
using System.Collections.Generic;
using UnityEngine;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Common
{
    public interface IAppodealAdsClient
    {
        void disableNetwork(string network);
        void initialize(string appKey, int adTypes);
        bool isLoaded(int adTypes);
        bool show(int adTypes);
    }

    public interface IPermissionGrantedListener
    {
        void writeExternalStorageResponse(int result);
        void accessCoarseLocationResponse(int result);
    }
}

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        static IAppodealAdsClient client;
        static IAppodealAdsClient Client => client ??= AppodealAdsClientFactory.GetAppodealAdsClient();

        public static void disableNetwork(string network) => Client.disableNetwork(network);
        public static void initialize(string appKey, int adTypes) => Client.initialize(appKey, adTypes);
        public static bool isLoaded(int adTypes) => Client.isLoaded(adTypes);
        public static bool show(int adTypes) => Client.show(adTypes);
    }
}

namespace AppodealAds.Unity.Android
{
    public class AndroidAppodealClient : IAppodealAdsClient
    {
        readonly HashSet<string> disabled = new HashSet<string>();
        int initialized;

        public void disableNetwork(string network)
        {
            disabled.Add(network);
            Debug.Log("Appodeal: network " + network + " disabled");
        }

        public void initialize(string appKey, int adTypes)
        {
            initialized |= adTypes;
            Debug.Log("Appodeal: initialized " + adTypes);
        }

        /// <summary>
        /// In this stub an ad type counts as loaded as soon as it has been initialized, with
        /// nothing fetched. The Appodeal SDK reports it loaded only once an ad has arrived.
        /// </summary>
        public bool isLoaded(int adTypes) => (initialized & adTypes) == adTypes;

        public bool show(int adTypes)
        {
            if (!isLoaded(adTypes)) return false;
            Debug.Log("Appodeal: ad " + adTypes + " shown");
            return true;
        }
    }
}
