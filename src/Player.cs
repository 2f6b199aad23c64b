/*
 * Caches the CharacterController at start. Update and Jump have empty bodies, so nothing moves
 * here.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    private CharacterController contr;
    void Start()
    {
        contr = GetComponent<CharacterController>(); 
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Jump (){
        
    }

}
