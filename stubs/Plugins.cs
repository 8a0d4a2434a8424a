// Stand-ins for the plug-ins the scripts call: Unity Ads (an ad service), the device's share sheet
// and a cross-promotion banner. None can be had here; each logs or keeps what it was asked.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>How many ads were asked for in this process.</summary>
        public static int shownCount { get; private set; }

        /// <summary>Shows nothing: logs that an interstitial was asked for and counts it.</summary>
        public static void Show()
        {
            shownCount++;
            Debug.Log("Advertisement.Show: an ad was asked for");
        }
    }
}

public static class SocialNetworks
{
    public static string sharedTitle { get; private set; }
    public static string sharedURL { get; private set; }

    /// <summary>No share sheet: logs the title and address and keeps them.</summary>
    public static void ShareURL(string title, string url)
    {
        UnityEngine.Debug.Log("Share " + title + " " + url);
        sharedTitle = title;
        sharedURL = url;
    }
}

public static class CrossMarket
{
    public static bool hidden { get; private set; }

    /// <summary>No banner: keeps that it was hidden.</summary>
    public static void Hide()
    {
        hidden = true;
    }
}
