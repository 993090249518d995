// Stand-in for the Facebook SDK's FB: there is no Facebook service here, so it prints what it
// was asked; Init completes at once.
using System;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Action onInitComplete)
        {
            IsInitialized = true;
            Debug.Log("Facebook: initialized");
            onInitComplete();
        }

        public static void ActivateApp()
        {
            Debug.Log("Facebook: app activated");
        }
    }
}
