// A plain stand-in for the Unity Ads service: it shows no ad, prints what would be shown and reports the result it is set to.
using System;

namespace UnityEngine.Advertisements;

public enum ShowResult { Failed, Skipped, Finished }

public class ShowOptions
{
    public Action<ShowResult> resultCallback;
}

public static class Advertisement
{
    public static ShowResult result = ShowResult.Finished;
    public static void Initialize(string gameId) => Console.WriteLine("Ads initialized " + gameId);
    public static void Show(string placementId) => Show(placementId, new ShowOptions());

    public static void Show(string placementId, ShowOptions options)
    {
        Console.WriteLine("Ad shown " + placementId);
        options.resultCallback?.Invoke(result);
    }
}
