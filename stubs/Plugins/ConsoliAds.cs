// Stand-in for the ConsoliAds ad service and its utility wrappers: no ad is shown; each call says
// what it was asked.
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public string rateUsURL;    // the store page, set by whoever sets up the service.

    public string RateUsURL()
    {
        return rateUsURL;
    }
}

public static class ConsoliGSSUtills
{
    public static void logScreen(string screen)
    {
        Engine.Say("ads: logScreen \"" + screen + "\"");
    }

    public static void showBanner()
    {
        Engine.Say("ads: showBanner (no ad shown)");
    }

    public static void showAd(int scene)
    {
        Engine.Say("ads: showAd " + scene + " (no ad shown)");
    }
}

public static class ConsoliPELDERIXUtills
{
    public static void hideBanner()
    {
        Engine.Say("ads: hideBanner");
    }
}
