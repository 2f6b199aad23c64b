/*
 * Makes a NavMeshAgent chase the player whenever the player is closer than 15 units.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyAI : MonoBehaviour 
{
	public GameObject Player;
	public float Dist;
	private NavMeshAgent Agent;

    void Start()
    {
		Agent = GetComponent<NavMeshAgent>();
	}

    // Update is called once per frame
    void Update()
    {
		Dist = Vector3.Distance(gameObject.transform.position, Player.transform.position);

		// Beyond 15 units no new destination is set, so the agent keeps heading for the last one
		// it was given.
		if (Dist < 15)
		{
			Agent.SetDestination(Player.transform.position);
		}
	}
}
