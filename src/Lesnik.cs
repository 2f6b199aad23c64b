/*
 * Drives a worker with a NavMeshAgent. It first walks to Player, then fells trees by briefly
 * enabling its BoxCollider so OnTriggerEnter can catch them. After each tree it picks a random one
 * from ResourcesManager's list.
 */
using UnityEngine;
using UnityEngine.AI;
public class Lesnik : MonoBehaviour
{
    
    NavMeshAgent Agent;

    private ResourcesManager ResManager;
    private int stamina = 3;
    private bool proverka;
    public float RemDist;
    public GameObject Player;
    void Start()
    {
        Agent = GetComponent<NavMeshAgent>();
        Agent.SetDestination(Player.transform.position);
        ResManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<ResourcesManager>();
    }

    void FindDerevo(){
        // Integer Random.Range excludes its upper bound, so the index is always valid. With no
        // tree left the worker heads nowhere.
        if (ResManager.Derevya.Length == 0) return;
        Agent.SetDestination(ResManager.Derevya[UnityEngine.Random.Range(0,ResManager.Derevya.Length)].transform.position);
    }

    void Update()
    {
        if (stamina <= 0){
            Agent.SetDestination(ResManager.Krovati[UnityEngine.Random.Range(0,ResManager.Krovati.Length)].transform.position);
        }
        RemDist = Agent.remainingDistance;
        // Once the worker is within 5 units of its target, TreeDestr runs 10 seconds later and
        // opens the collider for 1 second; proverka keeps it to one call at a time.
        if(RemDist < 5 && !proverka){
        proverka = true;
        Invoke("TreeDestr",10);
        }
    }

    void TreeDestr(){
        proverka = false;
        GetComponent<BoxCollider>().enabled = true;
        Invoke("OffCollider",1f);
    }
    void OffCollider(){
        GetComponent<BoxCollider>().enabled = false;
    }

    void OnTriggerEnter(Collider oth){
        if(oth.tag == "Tree"){
            Invoke("FindDerevo",4f);
            Destroy(oth.gameObject);
        }
    }
}
