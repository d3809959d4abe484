/*
 * Reward offer panel. The cross hides it, and the video button asks the AdMaster object to show a
 * rewarded ad.
 */
using UnityEngine;

public class RewardTimeHandler : MonoBehaviour
{
    void Start()
    {
        
    }

    public void OnCross()
    {
        gameObject.SetActive(false);
    }

    public void OnWatchVideo()
    {
        GameObject.Find("AdMaster").GetComponent<UnityAdsHandler>().ShowRewardedAd();
    }
}
