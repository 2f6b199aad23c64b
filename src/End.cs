/*
 * Runs the ending when the player enters this trigger. GameEnd toggles the finish door, swaps in
 * the finishing granny, shows the end image after two seconds and loads the menu seven seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class End : MonoBehaviour
{
	public GameObject FinishDoor;
	public GameObject Granny;
	public GameObject FinishGranny;

	public GameObject EndPapier;

	void OnTriggerEnter(Collider oth)
	{
		if (oth.tag == "Player")
		{
			StartCoroutine("GameEnd");
		}
	}

	IEnumerator GameEnd()
	{
		FinishDoor.GetComponent<Door_Unblock>().Unblocking();
		FinishDoor.tag = "Untagged";
		Granny.SetActive(false);
		FinishGranny.SetActive(true);
		// WaitForSeconds uses scaled time, so this sequence stalls while Time.timeScale is 0.
		yield return new WaitForSeconds(2);
		EndPapier.SetActive(true);
		yield return new WaitForSeconds(7);
		Application.LoadLevel("Menu");
	}
}
