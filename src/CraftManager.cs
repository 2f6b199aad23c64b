/*
 * Combines three items into a poison dart. Each frame, three 2-unit upward rays from marker
 * objects record what sits above them. When slot one holds Dart, slot two Green flask and slot
 * three Blue flask, matched by name, all three are destroyed and DeadDart spawns at DropPoint.
 */
using UnityEngine;

public class CraftManager : MonoBehaviour
{
    public GameObject _1, _2, _3;

    public GameObject Ray_1, Ray_2, Ray_3;

    public Transform DropPoint;
    public GameObject DeadDart;
    void Start()
    {

    }

    void Update()
    {
        Ray Ray1 = new Ray(Ray_1.transform.position, Ray_1.transform.up);
        if (Physics.Raycast(Ray1, out RaycastHit hit, 2f))
        {
            // A slot keeps its last hit when the ray later misses, so an item moved away still
            // counts until something else is hit.
            _1 = hit.collider.gameObject;
        }
        Ray Ray2 = new Ray(Ray_2.transform.position, Ray_2.transform.up);
        if (Physics.Raycast(Ray2, out RaycastHit hit2, 2f))
        {
            _2 = hit2.collider.gameObject;
        }
        Ray Ray3 = new Ray(Ray_3.transform.position, Ray_3.transform.up);
        if (Physics.Raycast(Ray3, out RaycastHit hit3, 2f))
        {
            _3 = hit3.collider.gameObject;
        }
        if (_1 != null && _2 != null && _3 != null)
        {
            if (_1.name == "Dart" && _2.name == "Green flask" && _3.name == "Blue flask")
            {
                Destroy(_1);
                Destroy(_2);
                Destroy(_3);

                // Cleared so the recipe cannot match again until new items are placed.
                _1 = null;
                _2 = null;
                _3 = null;
                Instantiate(DeadDart, DropPoint.transform.position, DropPoint.transform.rotation);

            }
        }
        
    }
}
