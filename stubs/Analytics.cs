// Stand-in for the analytics service, which these machines lack: it logs the events.
using UnityEngine;

public static class Analytics
{
    public static void ResourceEvent(ShopTemplate template, string place)
    {
        Debug.Log("Analytics: bought " + template.name + " in " + place);
    }

    public static void BuyInapp(string name)
    {
        Debug.Log("Analytics: in-app purchase " + name);
    }

    public static void BuyOffer(string name)
    {
        Debug.Log("Analytics: offer purchase " + name);
    }

    public static void OfferStatistic(string kind, string name)
    {
        Debug.Log("Analytics: offer " + kind + " " + name);
    }
}
