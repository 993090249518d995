using Facebook.Unity;

/// <summary>
/// Starts the Facebook SDK, as the splash screen does, if it isn't started yet.
/// </summary>
public static class FacebookController
{
    public static void Initialize()
    {
        if (!FB.IsInitialized)
        {
            FB.Init(() =>
            {
                FB.ActivateApp();
            });
        }
    }
}
