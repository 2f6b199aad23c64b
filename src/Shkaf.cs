/*
 * Handles a wardrobe hiding spot: Unblocking enables its camera and animator when num is 0 and sets
 * num to 1, and when num is 1 Exit clears the Block flag, brings the player back and disables both
 * after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shkaf : MonoBehaviour
{
    public Animator Anim;
    int num;
    public Camera cam;
    GetItem Get;
    // Start is called before the first frame update
    void Start()
    {
        // Requires an object tagged GameManager that has a GetItem component, whose Player is used
        // by Exit.
        Get = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GetItem>();
    }

    
    public void Unblocking()
    {
        if(num == 0)
        {
            cam.enabled = true;
            Anim.enabled = true;
            num = 1;
        }
        else if(num == 1)
        {
            StartCoroutine("Exit");
        }
    }
    IEnumerator Exit()
    {
        Anim.SetBool("Block",false);
        Get.Player.SetActive(true);
        num = 0;
        yield return new WaitForSeconds(1);
        Anim.enabled = false;
        cam.enabled = false;
    }
}
