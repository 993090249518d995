using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the requested sounds while sound is on; the on/off choice is kept in PlayerPrefs.
/// </summary>
public class AudioController : MonoBehaviour
{
    const string AUDIO_STATUS_SAVE = "isAudioEnabled";

    [SerializeField]
    private AudioSource audioSource;

    /// <summary>
    /// One clip for each SoundType, in the enum's order.
    /// </summary>
    [SerializeField]
    private List<AudioClip> clipsList;

    List<Subscription> subscriptionList = new List<Subscription>();

    /// <summary>
    /// On until the player turns it off.
    /// </summary>
    public static bool isAudioEnabled
    {
        get { return PlayerPrefs.GetInt(AUDIO_STATUS_SAVE, 1) == 1; }
        private set { PlayerPrefs.SetInt(AUDIO_STATUS_SAVE, value ? 1 : 0); }
    }

    private void Awake()
    {
        subscriptionList.Add(EventAggregator.SoundStatusChanged.Subscribe(HandleSoundStatusChange));
        subscriptionList.Add(EventAggregator.SoundRequested.Subscribe(HandleSoundRequest));
    }

    void HandleSoundStatusChange(bool isEnabled)
    {
        isAudioEnabled = isEnabled;
    }

    void HandleSoundRequest(SoundType soundType)
    {
        if (isAudioEnabled)
        {
            audioSource.PlayOneShot(clipsList[(int)soundType]);
        }
    }

    private void OnDestroy()
    {
        foreach (var subs in subscriptionList)
        {
            subs.Unsubscribe();
        }
    }
}
