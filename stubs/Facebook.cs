// Stand-in for the Facebook SDK's analytics: initialising answers at once through its callback,
// and each app event is written as a log line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Action onInitComplete)
        {
            IsInitialized = true;
            Debug.Log("FB: initialised");
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() => Debug.Log("FB: app activated");

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null) =>
            Debug.Log("FB event: " + logEvent + (parameters == null ? "" : " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value))));
    }
}
