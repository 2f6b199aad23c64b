/*
 * Holds patrol points, speed and sound references, and room-open flags for an enemy. Start and
 * Update have empty bodies, and EnemyAI is a coroutine that idles for three seconds and then runs
 * to a random point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Enemy : MonoBehaviour
{
	public GameObject[] Points;
	private NavMeshAgent Agent;
	private Animator Anim;
	public GameObject Player;
	public float Dist;
	private float Timer;
	private int pointScr;
	private AudioSource Sound;

	public bool StartRoomOpen;
	public bool GarageOpen;
	public bool VannaOpen;
	
	void Start()
	{
		
    }

	// Update is called once per frame
	void Update()
	{

	}

	IEnumerator EnemyAI()
	{
		Anim.SetTrigger("idle");
		Sound.enabled = false;
		yield return new WaitForSeconds(3);
		// Random.Range with integer bounds excludes the upper bound, so this picks any index of
		// Points.
		Agent.SetDestination(Points[Random.Range(0, Points.Length)].transform.position);
		Anim.SetTrigger("run");
		Sound.enabled = true;
	}
}
