// Stand-in for the second ad network's SDK, which these machines lack: it logs the ad.
using UnityEngine;

public static class MyAppodeal
{
    public static void showInterstitial(string placement)
    {
        Debug.Log("Ad: interstitial " + placement);
    }
}
