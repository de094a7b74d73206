// Stand-ins for Unity's Time, Screen, Debug and Application.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's Time, Debug and Application; time moves only when the host calls Advance
    /// with one frame's unscaled length.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float smoothDeltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1;
        public static float maximumDeltaTime { get; set; } = 1f / 3;
        public static int captureFramerate { get; set; }

        internal static void Advance(float unscaled)
        {
            unscaledDeltaTime = unscaled;
            // Unlike Unity, smoothDeltaTime is not smoothed, and deltaTime is neither capped by
            // maximumDeltaTime nor fixed by captureFramerate.
            deltaTime = smoothDeltaTime = unscaled * timeScale;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
            unscaledTime += unscaled;
            realtimeSinceStartup += unscaled;
            frameCount++;
        }
    }

    /// <summary>The host sets the screen's size (stand-in only: there is no display).</summary>
    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>The page's functions by name; the page stand-in registers them (stand-in only).</summary>
        public static readonly Dictionary<string, Action<object[]>> ExternalFunctions = new Dictionary<string, Action<object[]>>();

        /// <summary>Calls a function of the page that hosts the game.</summary>
        public static void ExternalCall(string functionName, params object[] args)
        {
            lock (Engine.gate)
            {
                Action<object[]> function;
                if (ExternalFunctions.TryGetValue(functionName, out function))
                {
                    function(args);
                }
                else
                {
                    Debug.LogError("ExternalCall: the page has no function " + functionName);
                }
            }
        }
    }
}
