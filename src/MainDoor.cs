using UnityEngine;

public class MainDoor : MonoBehaviour
{
    public bool OneBlock;
    public bool TwoBlock;
    public bool HammerBlock;

    // Update is called once per frame
    void Update()
    {
        if (OneBlock == true && TwoBlock == true && HammerBlock == true)
            gameObject.tag = "Use";
    }
}
