/*
 * Spawns a pooled "WaterTrack" at this object's position and rotation every 0.3 s, timed by
 * GameController.deltaTime. The first one appears 0.3 s after Awake, and spawning pauses whenever
 * that delta is zero.
 */
using MarchingBytes;
using UnityEngine;

public class WaterTracksBehaviour : MonoBehaviour 
{
    private Transform thisTransform;
    private float timeTrackSpawnsCurrent;
    private const float TIME_BETWEEN_TRACK_SPAWNS = 0.3f;



    private void Awake()
    {
        thisTransform = transform;
        timeTrackSpawnsCurrent = TIME_BETWEEN_TRACK_SPAWNS;
    }

    private void Update()
    {
        if(timeTrackSpawnsCurrent > 0)
        {
            timeTrackSpawnsCurrent -= GameController.deltaTime;

            if(timeTrackSpawnsCurrent <= 0)
            {
                EasyObjectPool.instance.GetObjectFromPool("WaterTrack", thisTransform.position, thisTransform.rotation);
                timeTrackSpawnsCurrent = TIME_BETWEEN_TRACK_SPAWNS;
            }
        }
    }
}
