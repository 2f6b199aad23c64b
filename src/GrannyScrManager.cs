/*
 * Pauses Granny when she is poisoned. The DartDead coroutine turns off the NavMeshAgent, the
 * patrol script (GrannyAI) and the chase script (GrannyToPlayer) for ten seconds, then turns all
 * three back on. Update watches these components and switches them back on whenever no poison is
 * active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class GrannyScrManager : MonoBehaviour //Данной класс выключает поведение GrannyAI и GrannyToPlayer - активируется только при попадании дротика.
{
    public NavMeshAgent Agent;

    public GrannyAI AI;

    public GrannyToPlayer AIPlayer;

    private bool poison;

    public GetItem Manager;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Whenever poison is false and both the agent and the chase script are off, all three
        // components are switched on again in the same frame.
        if (poison == false && Agent.enabled == false && AIPlayer.enabled == false)
        {
            Agent.enabled = true;
            AI.enabled = true;
            AIPlayer.enabled = true;
        }
    }
    IEnumerator DartDead()
    {
        Manager.INFO.text = "Granny under the influence of poison";
        Manager.StartCoroutine("INFOtxt");
        Debug.Log("Яд действует");
        poison = true;
        Agent.enabled = false;
        AI.enabled = false;
        AIPlayer.enabled = false;
        yield return new WaitForSeconds(10f);
        Agent.enabled = true;
        AI.enabled = true;
        AIPlayer.enabled = true;
        poison = false;
        Debug.Log("Яд перестал действовать");
    }
}
