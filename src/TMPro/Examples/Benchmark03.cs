/*
 * Spawns NumberOfNPC yellow "@" labels at the origin at startup to compare text rendering.
 * SpawnType 0 creates TextMeshPro components, and any other value creates legacy TextMesh objects
 * that use TheFont.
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
                // SpawnType is read on every pass but never changes, so all spawned objects are of
                // the same kind.
                if (SpawnType == 0)
                {
                    GameObject go = new GameObject();
                    go.transform.position = Vector3.zero;

                    TextMeshPro textMeshPro = go.AddComponent<TextMeshPro>();
                    textMeshPro.alignment = TextAlignmentOptions.Center;
                    textMeshPro.fontSize = 96;
                    textMeshPro.text = "@";
                    textMeshPro.color = new Color32(255, 255, 0, 255);
                }
                else
                {
                    GameObject go = new GameObject();
                    go.transform.position = Vector3.zero;


                    TextMesh textMesh = go.AddComponent<TextMesh>();
                    // The legacy TextMesh draws its glyphs with the font's material, so the
                    // renderer gets it here; TheFont must be assigned or this line throws.
                    textMesh.GetComponent<Renderer>().sharedMaterial = this.TheFont.material;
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
