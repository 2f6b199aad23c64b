/*
 * Empty component with no behaviour; attaching it changes nothing at runtime.
 */
using UnityEngine;

public class ForColony : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
