// A stand-in for the Unity Ads service: there is no ad network here, so an ad is shown by printing it.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;
        public static bool isSupported => true;
        public static void Initialize(string gameId, bool testMode) => initialized = true;
        public static bool IsReady() => initialized;
        public static void Show() => Console.WriteLine("Ad shown");
    }
}
