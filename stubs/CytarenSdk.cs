// Stand-in for the ad network's SDK, which these machines lack: it logs the ads, and a rewarded video counts as watched.
using System;
using UnityEngine;

public class CytarenSdk
{
    public static readonly CytarenSdk Instance = new CytarenSdk();

    public void ShowInterstitial()
    {
        Debug.Log("Ad: interstitial");
    }

    public static void PlayVideo(Action onWatched)
    {
        Debug.Log("Ad: rewarded video watched");
        onWatched();
    }
}
