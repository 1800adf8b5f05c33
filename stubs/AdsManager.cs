// Stand-in for the ads service: each request is logged through Debug.Log and nothing is shown.
using UnityEngine;

public enum AdsTypeAndDefaultSetting { Pause, levelcomplete }

public class AdsManager
{
    public static AdsManager Instance { get; } = new AdsManager();

    void Request(string ad) { Debug.Log("ad " + ad); }

    public void ShowGameLoadingAds() { Request("ShowGameLoadingAds"); }
    public void ShowAdmobLargeBannerAtBottomLeft() { Request("ShowAdmobLargeBannerAtBottomLeft"); }
    public void ShowAdmobLargeBannerAtBottomRight() { Request("ShowAdmobLargeBannerAtBottomRight"); }
    public void ShowAdmobSmallBannerTopLeft() { Request("ShowAdmobSmallBannerTopLeft"); }
    public void HideAdmobSmallBannerAtTopLeft() { Request("HideAdmobSmallBannerAtTopLeft"); }
    public void HideAdmobSmallBannerAtTopRight() { Request("HideAdmobSmallBannerAtTopRight"); }
    public void HideAdmobLargeBannerAtBottomLeft() { Request("HideAdmobLargeBannerAtBottomLeft"); }
    public void HideAdmobLargeBannerAtBottomRight() { Request("HideAdmobLargeBannerAtBottomRight"); }
    public void ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting type) { Request("ShowLevelPauseCompleteQuitAds " + type); }
    public void ShowLevelFailedAds() { Request("ShowLevelFailedAds"); }
}
