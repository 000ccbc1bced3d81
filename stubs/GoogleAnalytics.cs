// Stand-in for the Google Analytics plug-in, whose server can't be had here: it reaches no server,
// prints each hit on one line and keeps it in hits.
using System;
using System.Collections.Generic;

public class GoogleAnalytics {
    public static GoogleAnalytics instance = new();
    public List<string> hits = new();

    public void LogEvent(string category, string action) => f_Hit("event: " + category + ", " + action);

    public void LogScreen(string title) => f_Hit("screen: " + title);

    void f_Hit(string hit) {
        Console.WriteLine("analytics " + hit);
        hits.Add(hit);
    }
}
