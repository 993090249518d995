// Stand-in for Unity's UnityEngine.Object: a name, and Instantiate for the prefabs that the host registers.
namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return EngineHost.InstantiatePrefab(original, obj => obj.transform.SetParent(parent, false));
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return EngineHost.InstantiatePrefab(original, obj =>
            {
                obj.transform.position = position;
                obj.transform.rotation = rotation;
            });
        }
    }
}
