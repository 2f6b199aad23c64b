/*
 * Switches Granny between patrolling and chasing as the player enters or leaves this trigger. It
 * also re-finds the player object whenever the reference is null. If the player object goes
 * inactive while hidden, LateUpdate sends Granny back to patrolling once.
 */
using UnityEngine;

public class PlayerRadar : MonoBehaviour
{
    public GrannyAI AI;

    public GrannyToPlayer ToPlayer;

    public GameObject PlayerObj;
    private bool check;

    private void Update()
    {
        if (PlayerObj == null)
        {
            PlayerObj = GameObject.FindGameObjectWithTag("Player");
            Debug.Log("PlayerRadar осуществляет поиск игрока");
        }
    }

    private void OnTriggerEnter(Collider oth)
    {

        if (oth.tag == "Player")
        {
            AI.enabled = false;
            ToPlayer.enabled = true;
            check = false;
        }
    }

    private void OnTriggerExit(Collider oth)
    {

        if (oth.tag == "Player") //Если игрок вышел из радара, бабка возвращается к обходу точек
        {
            AI.enabled = true;
            ToPlayer.enabled = false;
            AI.StartCoroutine("CheckPoint");
            Debug.Log("Игрок потерян");
        }
    }

    /// <summary>
    /// The check flag makes the hidden-player branch run only once, and OnTriggerEnter resets it
    /// for the next time. LateUpdate assumes PlayerObj has already been found by Update.
    /// </summary>
    private void LateUpdate()
    {
        if (PlayerObj.activeSelf == false && check == false)
        {
            AI.enabled = true;
            ToPlayer.enabled = false;
            AI.StartCoroutine("CheckPoint");
            Debug.Log("Игрок потерян");
            check = true;
        }
    }
}
