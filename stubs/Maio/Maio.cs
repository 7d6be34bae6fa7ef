// Stand-in for the maio ad SDK (not the SDK): it shows no ad, and raises the events that an ad
// that played to its end would raise.
using System;

public static class Maio
{
    static bool started;

    public static event Action OnInitialized;
    public static event Action<string, bool> OnChangedCanShow;
    public static event Action<string> OnStartAd;
    public static event Action<string, int, bool, string> OnFinishedAd;
    public static event Action<string> OnClickedAd;
    public static event Action<string> OnClosedAd;
    public static event Action<string, string> OnFailed;

    public static void Start(string mediaId)
    {
        started = true;
        if (OnInitialized != null)
        {
            OnInitialized();
        }
    }

    public static bool CanShow()
    {
        return started;
    }

    /// <summary>
    /// Shows in the default zone, whose id is empty; no time is played and nothing is skipped.
    /// </summary>
    public static void Show()
    {
        if (OnStartAd != null)
        {
            OnStartAd("");
        }
        if (OnFinishedAd != null)
        {
            OnFinishedAd("", 0, false, "");
        }
        if (OnClosedAd != null)
        {
            OnClosedAd("");
        }
    }
}
