// Stand-in for the Appodeal ads SDK. There is no ad network here: no video ever loads, so isLoaded
// answers false and show shows nothing, and no callback is called by the SDK itself. A test, or
// the host's `press`, plays the SDK's callbacks on the listener.
namespace AppodealAds.Unity.Common
{
    public interface IPermissionGrantedListener
    {
        void writeExternalStorageResponse(int result);
        void accessCoarseLocationResponse(int result);
    }

    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoLoaded();
        void onRewardedVideoFailedToLoad();
        void onRewardedVideoShown();
        void onRewardedVideoClosed();
        void onRewardedVideoFinished(int amount, string name);
    }
}

namespace AppodealAds.Unity.Api
{
    using AppodealAds.Unity.Common;

    public static class Appodeal
    {
        public const int REWARDED_VIDEO = 128;

        public static void initialize(string appKey, int adTypes) { }
        public static void setLogging(bool logging) { }
        public static void disableLocationPermissionCheck() { }
        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) { }
        public static bool isLoaded(int adTypes) => false;

        public static bool show(int adTypes)
        {
            UnityEngine.Debug.Log("Appodeal: no ad network, nothing to show");
            return false;
        }
    }
}
