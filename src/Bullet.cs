/*
 * Moves its object along its own local up axis at five units per second, scaled by frame time.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    void Start()
    {
        
    }

    
    void Update()
    {
        transform.Translate(0, 5 * Time.deltaTime, 0);
    }
}
