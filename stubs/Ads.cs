// Stand-in for the ConsoliGSS ads and logging plug-in (an ad service, not rebuilt): it reports
// what it is asked, and after removeAds it shows no more ads.
using System;
using System.Collections.Generic;

public static class ConsoliGSSUtills
{
    // What it was asked, a line each, for the tests to read.
    internal static readonly List<string> reports = new List<string>();
    internal static bool adsRemoved;

    public static void logScreen(string text) { Report("log: " + text); }

    public static void showAd(int id)
    {
        if (!adsRemoved)
            Report("ad " + id);
    }

    public static void showExitAd()
    {
        if (!adsRemoved)
            Report("exit ad");
    }

    public static void removeAds()
    {
        adsRemoved = true;
        Report("ads removed");
    }

    static void Report(string line)
    {
        reports.Add(line);
        Console.WriteLine("[ads] " + line);
    }
}
