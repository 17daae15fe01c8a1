/*
 * Spawns NumberOfNPC text objects at the world origin when the scene starts, each showing a yellow
 * "@" at font size 96. SpawnType 0 builds them with TextMeshPro. Any other value uses the legacy
 * TextMesh with TheFont, which must then be assigned.
 */
using UnityEngine;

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

        // Use this for initialization
        void Start()
        {
            for (int i = 0; i < NumberOfNPC; i++)
            {
                // The type is checked on each pass, though it does not change inside the loop.
                if (SpawnType == 0)
                {
                    GameObject go = new GameObject();
                    go.transform.position = new UnityEngine.Vector3(0, 0, 0);

                    TextMeshPro textMeshPro = go.AddComponent<TextMeshPro>();

                    textMeshPro.alignment = TextAlignmentOptions.Center;
                    textMeshPro.fontSize = 96;
                    textMeshPro.text = "@";
                    // Color32 channels run from 0 to 255, so this is opaque yellow.
                    textMeshPro.color = new Color32(255, 255, 0, 255);
                }
                else
                {
                    GameObject go = new GameObject();
                    go.transform.position = new UnityEngine.Vector3(0, 0, 0);

                    TextMesh textMesh = go.AddComponent<TextMesh>();
                    // TextMesh requires a MeshRenderer, so one is present here. The renderer needs
                    // the font's material to draw the glyphs from that font's texture.
                    textMesh.GetComponent<Renderer>().sharedMaterial = TheFont.material;


                    textMesh.font = TheFont;
                    textMesh.anchor = TextAnchor.MiddleCenter;
                    textMesh.fontSize = 96;
                    textMesh.color = new Color32(255, 255, 0, 255);
                    textMesh.text = "@";
                }
            }
        }
    }
}
