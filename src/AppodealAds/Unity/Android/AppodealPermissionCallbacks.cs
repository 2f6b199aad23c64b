/*
 * Passes Android permission results to a C# listener. The Java side calls the two response methods
 * by name through AndroidJavaProxy, and each one forwards its integer result unchanged.
 */
using UnityEngine;
using System.Security.Cryptography;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Android
{
    public class AppodealPermissionCallbacks : AndroidJavaProxy {
        IPermissionGrantedListener listener;
        /// <summary>
        /// The base string names the Java interface this proxy implements, so it must match that
        /// class path exactly.
        /// </summary>
        internal AppodealPermissionCallbacks(IPermissionGrantedListener listener) : base("com.appodeal.ads.utils.PermissionsHelper$AppodealPermissionCallbacks") {
            this.listener = listener;
        }

        void writeExternalStorageResponse(int result) {
            listener.writeExternalStorageResponse(result);
        }

        void accessCoarseLocationResponse(int result) {
            listener.accessCoarseLocationResponse(result);
        }
    }
}
