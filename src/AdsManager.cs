using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows interstitial ads through Unity Ads. Callers check the "noads" pref before asking.
/// </summary>
public class AdsManager : MonoBehaviour
{
    private static AdsManager instance;

    public static AdsManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    public void ShowUnityAdmob()
    {
        Advertisement.Show();
    }

    public void ShowUnityAdmobHeyzap()
    {
        ShowUnityAdmob();
    }
}
