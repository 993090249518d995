// Stand-in for Unity's Resources: text assets from the Resources folder beside the program, and
// the prefabs that the host registers.
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject))
                return EngineHost.LoadPrefab(path) as T;

            string folder = Path.Combine(System.AppContext.BaseDirectory, "Resources");
            if (typeof(T) != typeof(TextAsset) || !Directory.Exists(folder))
                return null;

            foreach (var file in Directory.GetFiles(folder, Path.GetFileName(path) + ".*"))
            {
                return new TextAsset(File.ReadAllText(file)) as T;
            }

            return null;
        }
    }
}
