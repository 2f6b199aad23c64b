/*
 * When an object named Granny enters this trigger, the dart starts that object's DartDead
 * coroutine and removes itself.
 */
using UnityEngine;

public class DeadDart : MonoBehaviour
{
    private void OnTriggerEnter(Collider oth)
    {
        if(oth.gameObject.name == "Granny")
        {
            oth.GetComponent<GrannyScrManager>().StartCoroutine("DartDead");
            Destroy(gameObject);
        }
    }
}
