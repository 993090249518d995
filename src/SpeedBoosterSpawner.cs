/*
 * Spawns a pooled speed booster on every tenth tile passed outside the tutorial, at a random
 * column along the top edge of the camera view. At most three boosters are tracked, and a fourth
 * spawn first returns the oldest to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpeedBoosterSpawner : MonoBehaviour
{
    [SerializeField]
    private CameraBehaviour cameraScript;
    [SerializeField]
    private Transform fabTransform;

    List<GameObject> boostersObjList = new List<GameObject>();

    int totalTilesPassed = 0;

    const int TILES_BEFORE_SPAWN = 10;

    public void TilePassed()
    {
        if (GameController.isTutorial)
            return;

        totalTilesPassed++;

        // The counter is incremented before this check, so spawns happen on tiles 10, 20, 30 and
        // so on.
        if (totalTilesPassed % TILES_BEFORE_SPAWN == 0)
        {
            Spawn();
        }
    }

    void Spawn()
    {
        if (boostersObjList.Count == 3)
        {
            MarchingBytes.EasyObjectPool.instance.ReturnObjectToPool(boostersObjList[0]);
            boostersObjList.RemoveAt(0);
        }

        GameObject boosterObj = MarchingBytes.EasyObjectPool.instance.GetObjectFromPool("SpeedBooster", GeneratePosition(), fabTransform.rotation);

        boostersObjList.Add(boosterObj);
    }

    Vector3 GeneratePosition()
    {
        // Integer Random.Range excludes its maximum, so columns run from -5 to 4 times tileSize.
        float xPos = Random.Range(-5, 5) * GameController.tileSize;
        // The camera's y plus half its height puts the booster at the top edge of the view.
        float yPos = cameraScript.transform.position.y + cameraScript.cameraHalfHeight;

        Vector3 targetPosition = new Vector3(xPos, yPos);

        return targetPosition;
    }
}
