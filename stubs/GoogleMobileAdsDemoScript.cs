// Stand-in for the interstitial ad service (not the service): it only says that an interstitial
// was shown.
using System;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void ShowInterstitial()
    {
        Console.WriteLine("Interstitial shown");
    }
}
