/*
 * Pushes its Rigidbody once on Start with a force of 300 along its forward direction.
 */
using UnityEngine;

public class StartForce : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Rigidbody>().AddForce(transform.forward*300);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
