/*
 * Times one span at a time with a single shared Stopwatch. Start resets it and runs it. Stop logs
 * the elapsed milliseconds once, and a second Stop call with no Start in between logs nothing.
 */
using UnityEngine;
using System.Diagnostics;
public class StopWatch
{
    private static Stopwatch sw = new Stopwatch();

    public static void Start()
    {
        sw.Reset();
        sw.Start();
    }
    
    public static void Stop(string message = "")
    {
        if (sw.IsRunning)
        {
            sw.Stop();
            Debug.Log(message + " : " + sw.ElapsedMilliseconds + "msec");
        }
    }

}
