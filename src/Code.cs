/*
 * Holds one door's code as four digits drawn once at start. Every frame it rebuilds UnblockCode,
 * and once Unblock is set it sets the door Animator's Open flag.
 */
using UnityEngine;

public class Code : MonoBehaviour
{
    public int One, Two, Three, Four;
    public bool Unblock;
    public string UnblockCode;

    public GameObject Door;

    void Start()
    {
        One = Random.Range(0, 10);
        Two = Random.Range(0, 10);
        Three = Random.Range(0, 10);
        Four = Random.Range(0, 10);
    }

    void Update()
    {
        UnblockCode = One.ToString() + Two.ToString() + Three.ToString() + Four.ToString();
        if (Unblock == true)
        {
            Door.GetComponent<Animator>().SetBool("Open", true);
        }
    }
}
