using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Settings read from Resources/Config.json, and the player's saved data (tutorial status, best
/// score, hearts) kept in PlayerPrefs.
/// </summary>
public static class DataController
{
    const string TUTORIAL_STATUS_SAVE = "tutorialStatus";
    const string BEST_SCORE_SAVE = "bestScore";
    const string HEARTS_AMOUNT_SAVE = "heartsAmount";
    const int HEARTS_PACK_AMOUNT = 10;

    static Dictionary<string, string> configValues = new Dictionary<string, string>();

    public static int heartsAmount
    {
        get { return PlayerPrefs.GetInt(HEARTS_AMOUNT_SAVE, 0); }
        set { PlayerPrefs.SetInt(HEARTS_AMOUNT_SAVE, value); }
    }

    public static void RetrieveData()
    {
        configValues = JSONUtils.GetJSObjectParamsData(Resources.Load<TextAsset>("Config").text);
    }

    /// <summary>
    /// Settings are JSON numbers, parsed the same way whatever the device's culture.
    /// </summary>
    public static float GetFloatValue(string key)
    {
        return float.Parse(configValues[key], CultureInfo.InvariantCulture);
    }

    public static bool GetTutorialStatus()
    {
        return PlayerPrefs.GetInt(TUTORIAL_STATUS_SAVE, 0) == 1;
    }

    public static void SetTutorialStatus(bool isFinished)
    {
        PlayerPrefs.SetInt(TUTORIAL_STATUS_SAVE, isFinished ? 1 : 0);
    }

    /// <summary>
    /// Keeps the score only when it beats the best one.
    /// </summary>
    public static void UpdateScore(int score)
    {
        if (score > GetBestScore())
        {
            PlayerPrefs.SetInt(BEST_SCORE_SAVE, score);
        }
    }

    public static int GetBestScore()
    {
        return PlayerPrefs.GetInt(BEST_SCORE_SAVE, 0);
    }

    public static void HeartsPackSuccessfulPurchase(Product product)
    {
        heartsAmount += HEARTS_PACK_AMOUNT;
        EventAggregator.HeartsPurchased.Publish();
    }
}
