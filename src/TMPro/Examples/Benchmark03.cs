/*
 * Spawns NumberOfNPC text objects in Start, all at the world origin, each showing a yellow "@" at
 * font size 96. SpawnType 0 selects TextMeshPro components and any other value selects the legacy
 * TextMesh with TheFont.
 */
using UnityEngine;
using TMPro;


namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour 
    {

        public int SpawnType = 0;
        public int NumberOfNPC = 12;
        public Font TheFont;


        void Awake()
        {
            
        }


        // Start is called before the first frame update
        void Start()
        {
            for (int i = 0; i < NumberOfNPC; i++)
            {
                // The type is checked on every pass, so a count of 12 with SpawnType 0 gives 12
                // TextMeshPro objects stacked on one spot.
                if (SpawnType == 0)
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMeshPro tmpComponent = go.AddComponent<TextMeshPro>();
                    tmpComponent.alignment = TextAlignmentOptions.Center;
                    tmpComponent.fontSize = 96;
                    tmpComponent.text = "@";
                    tmpComponent.color = new Color32(255, 255, 0, 255);
                }
                else
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMesh textComponent = go.AddComponent<TextMesh>();
                    // TheFont must be assigned whenever SpawnType isn't 0, because its material
                    // and the font itself are read here for every object.
                    textComponent.GetComponent<Renderer>().sharedMaterial = TheFont.material;
                    textComponent.font = TheFont;
                    textComponent.anchor = TextAnchor.MiddleCenter;
                    textComponent.fontSize = 96;
                    textComponent.color = new Color32(255, 255, 0, 255);
                    textComponent.text = "@";
                }
            }
        }
    }
}
