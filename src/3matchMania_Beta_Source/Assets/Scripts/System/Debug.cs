/*
 * Puts a global Debug class in front of UnityEngine.Debug, so project code that calls Debug
 * reaches these wrappers. Most members forward directly to the Unity method of the same name. The
 * warning overloads turn the message into a string before forwarding. Assert throws instead of
 * logging.
 */
using System;

public static class Debug {
    public static bool isDebugBuild {
        get {
            return UnityEngine.Debug.isDebugBuild;
        }
    }

    public static void Log(object message) {
        UnityEngine.Debug.Log(message);
    }

    public static void Log(object message, UnityEngine.Object context) {
        UnityEngine.Debug.Log(message, context);
    }

    public static void LogError(object message) {
        UnityEngine.Debug.LogError(message);
    }

    public static void LogError(object message, UnityEngine.Object context) {
        UnityEngine.Debug.LogError(message, context);
    }

    /// <summary>
    /// ToString is called before forwarding, so a null message throws NullReferenceException here
    /// instead of being logged.
    /// </summary>
    public static void LogWarning(object message) {
        UnityEngine.Debug.LogWarning(message.ToString());
    }

    public static void LogWarning(object message, UnityEngine.Object context) {
        UnityEngine.Debug.LogWarning(message.ToString(), context);
    }

    public static void LogException(Exception exception) {
        UnityEngine.Debug.LogException(exception);
    }

    public static void Break() {
        UnityEngine.Debug.Break();
    }

    /// <summary>
    /// The default color is new Color(), which is all zeros (transparent black), so a line drawn
    /// without a color argument has alpha 0.
    /// </summary>
    public static void DrawLine(UnityEngine.Vector3 start, UnityEngine.Vector3 end, UnityEngine.Color color = new UnityEngine.Color(), float duration = 0.0f, bool depthTest = true) {
        UnityEngine.Debug.DrawLine(start, end, color, duration, depthTest);
    }

    public static void DrawRay(UnityEngine.Vector3 start, UnityEngine.Vector3 dir, UnityEngine.Color color = new UnityEngine.Color(), float duration = 0.0f, bool depthTest = true) {
        UnityEngine.Debug.DrawRay(start, dir, color, duration, depthTest);
    }

    /// <summary>
    /// Throws a plain Exception with no message when the condition is false. Nothing is logged, and
    /// the check is not limited to debug builds.
    /// </summary>
    public static void Assert(bool condition) {
        if (!condition) {
            throw new Exception();
        }
    }
}
