// Replacement for the EasyObjectPool plug-in: named pools of prefab instances, reused once returned.
using System.Collections.Generic;
using UnityEngine;

namespace MarchingBytes
{
    public class EasyObjectPool : MonoBehaviour
    {
        public static EasyObjectPool instance;

        [SerializeField]
        private List<PoolInfo> poolInfo;

        readonly Dictionary<string, List<GameObject>> pooledObjects = new Dictionary<string, List<GameObject>>();

        private void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Reuses an inactive object of the pool, or makes a new one from its prefab, and places it.
        /// </summary>
        public GameObject GetObjectFromPool(string poolName, Vector3 position, Quaternion rotation)
        {
            PoolInfo pool = poolInfo.Find(info => info.poolName == poolName);
            if (pool == null)
            {
                Debug.LogWarning("No pool named " + poolName);
                return null;
            }

            List<GameObject> objects;
            if (!pooledObjects.TryGetValue(poolName, out objects))
            {
                objects = new List<GameObject>();
                pooledObjects[poolName] = objects;
            }

            GameObject obj = objects.Find(o => !o.activeSelf);
            if (obj == null)
            {
                obj = Instantiate(pool.prefab, position, rotation);
                objects.Add(obj);
                return obj;
            }

            obj.transform.position = position;
            obj.transform.rotation = rotation;
            obj.SetActive(true);
            return obj;
        }

        public void ReturnObjectToPool(GameObject obj)
        {
            obj.SetActive(false);
        }
    }
}
