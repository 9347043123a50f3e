/*
 * Drives a rewarded-video flow through the Appodeal SDK. ShowCondition opens a condition panel for
 * a hangar mission. A request then either shows a loaded video at once or shows a waiting panel.
 * CanShowVideo and CanShowWarn mark a pending request, so a later load callback shows the video
 * and a later failure shows the fail panel. A finished video shows the success panel and unblocks
 * the stored mission. In Demo mode the reward is granted directly, without any ad.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class RewardVideoBlock : MonoBehaviour, IPermissionGrantedListener, IRewardedVideoAdListener {


    public bool Demo;
    public GameObject Condition;
    public GameObject FailVideo;
    public GameObject VideoOK;
    public GameObject WaitForVideo;

    public bool CanShowWarn;
    public bool CanShowVideo;
    /// <summary>
    /// The mission stored by ShowCondition, which is unblocked after a reward; it may be null.
    /// </summary>
    HangarMission curHangMis;

    private string appKey = "YOUR_APPODEAL_APP_KEY";

    public void ShowCondition(HangarMission hangarmis)
    {
        Condition.SetActive(true);
        curHangMis = hangarmis;
    }
    public void ShowFail()
    {
        FailVideo.SetActive(true);
        // Clearing both flags stops later callbacks from showing another video or another failure.
        CanShowWarn = false;
        CanShowVideo = false;
        Condition.SetActive(false);
    }
    public void ShowOKReward()
    {
        VideoOK.SetActive(true);
        CanShowVideo = false;
        Condition.SetActive(false);

        if(curHangMis != null)
        {
            curHangMis.UnblockMission();
        }
    }

    // Use this for initialization
    void Start () {

        appKey = "YOUR_APPODEAL_APP_KEY";
        Appodeal.disableLocationPermissionCheck();
        Appodeal.setLogging(true);
        // Initializes only the rewarded-video ad type and registers this object to receive its
        // callbacks.
        Appodeal.initialize(appKey, Appodeal.REWARDED_VIDEO);
        Appodeal.setRewardedVideoCallbacks(this);
    }
    public IEnumerator delayforVideo()
    {
        yield return new WaitForSeconds(1.0f);
    }

    public void showRewardedVideo()
    {
        if (!Demo)
        {
            CanShowWarn = true;
            CanShowVideo = true;
            // If a video is ready, it is shown and the pending flags are cleared. Otherwise the
            // waiting panel stays up until a load or load-failure callback arrives.
            if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
            {
                Appodeal.show(Appodeal.REWARDED_VIDEO);
                CanShowVideo = false;
                CanShowWarn = false;
            }
            else
            {
                Condition.SetActive(false);
                WaitForVideo.SetActive(true);
            }
            
        }
        else
        {
            ShowOKReward();
        }
    }

    // Called when rewarded video is loaded
    public void onRewardedVideoLoaded()
    {if (CanShowVideo) { Appodeal.show(Appodeal.REWARDED_VIDEO);
                         // A load that arrives while a request is pending shows the video; the
                         // waiting panel is hidden in either case.
                         CanShowVideo = false;
                         CanShowWarn = false;
        }
        WaitForVideo.SetActive(false);
    }
    // Called when rewarded video failed to load
    public void onRewardedVideoFailedToLoad()
    {if (CanShowWarn) { ShowFail();
                        // The fail panel appears, and the waiting panel is hidden, only while a
                        // request is pending; other load failures are ignored.
                        WaitForVideo.SetActive(false);
        }
    }
    // Called when rewarded video is shown
    public void onRewardedVideoShown()
    {
    }
    // Called when rewarded video is closed
    public void onRewardedVideoClosed()
    {
    }
    // Called when rewarded video is finished
    public void onRewardedVideoFinished(int amount, string name)
    {
        // The reward is granted on finish, whatever amount and name are passed in.
        ShowOKReward();

        WaitForVideo.SetActive(false);
    }
    public void writeExternalStorageResponse(int result)
    {
        // A result of 0 is logged as granted, and any other value as refused.
        if (result == 0)
        {
            Debug.Log("WRITE_EXTERNAL_STORAGE permission granted");
        }
        else
        {
            Debug.Log("WRITE_EXTERNAL_STORAGE permission grant refused");
        }
    }
    public void accessCoarseLocationResponse(int result)
    {
        if (result == 0)
        {
            Debug.Log("ACCESS_COARSE_LOCATION permission granted");
        }
        else
        {
            Debug.Log("ACCESS_COARSE_LOCATION permission grant refused");
        }
    }
}
