/*
 * Walks this enemy toward the object tagged MainTower with a NavMeshAgent, and destroys it once
 * CurrentHP reaches zero or below.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyScr : MonoBehaviour
{
    private GameObject MainTower;
    private GameManager Manager;
    public int CurrentHP;
    public int MaxHP = 25;
    void Start()
    {
        // If no object carries either tag, these lookups leave nothing to use and the later
        // accesses throw, so the scene needs both a MainTower and a GameManager.
        MainTower = GameObject.FindGameObjectWithTag("MainTower");
        Manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        CurrentHP = MaxHP;

    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<NavMeshAgent>().SetDestination(MainTower.transform.position);
        if (GetComponent<NavMeshAgent>().remainingDistance < 5){
        }
        if (CurrentHP <= 0){
            Destroy(gameObject);
        }
    }
}
