// Replacement for the EasyObjectPool plug-in's pool settings: a pool's name and its prefab.
using UnityEngine;

namespace MarchingBytes
{
    public class PoolInfo
    {
        public string poolName;
        public GameObject prefab;
    }
}
