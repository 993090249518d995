/*
 * Runs at startup. It caps the frame rate at 60, initializes analytics and, if needed, the
 * Facebook SDK, and loads saved data. It then sets the static flag showing the splash ran and
 * loads MainScene after half a second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;
using Facebook.Unity;

public class SplashScreenBehaviour : MonoBehaviour
{
    public static bool isFromSplashscreen = false;

    IEnumerator Start()
    {
        Application.targetFrameRate = 60;

        GameAnalytics.Initialize();

        if (!FB.IsInitialized)
        {
            FB.Init(() =>
            {
                FB.ActivateApp();

            });
        }

        DataController.RetrieveData();

        isFromSplashscreen = true;

        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("MainScene");
    }
}
