// Stand-in for Google Analytics: the events are logged and kept in Events.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics_Manager
{
    public static GoogleAnalytics_Manager Instance = new GoogleAnalytics_Manager();

    public List<string> Events = new List<string>();

    public void LogEvent_LoadingTime(long time)
    {
        Record("LoadingTime " + time);
    }

    public void LogScreen(string title)
    {
        Record("Screen " + title);
    }

    public void LogEvent_NewUser(int a, int b)
    {
        Record("NewUser " + a + " " + b);
    }

    public void LogEvent_GameEnd(int stage, bool clear, int score, int moves)
    {
        Record("GameEnd " + stage + (clear ? " clear " : " fail ") + score + " " + moves);
    }

    void Record(string line)
    {
        Events.Add(line);
        Debug.Log("GoogleAnalytics_Manager: " + line);
    }
}
