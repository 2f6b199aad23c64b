/*
 * Unlocks a door when the player's held item has the name in Key. Start caches the sound and the
 * GetItem component on the GameManager object, CheckUnblock compares the held item, and Unblock
 * frees the door and reports progress elsewhere.
 */
using UnityEngine;

public class Door : MonoBehaviour
{

	public string Key;
	private GetItem getting;
	public GameObject OpenDoor;
	private AudioSource Sound;
	public bool IfOpenRoom;
	public GameObject MainDoor;
	public int OpenMain;
	public bool Close =true;

    void Start()
    {
		Sound = GetComponent<AudioSource>();
		getting = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GetItem>();
    }

	public void CheckUnblock()
	{

		if(getting.itemObj != null && getting.itemObj.name == Key)
		{
			Unblock();
		}
		else
		{
		Debug.Log("Закрыто");
		}
	}

	public void Unblock()
	{

		// OpenMain picks which lock flag on MainDoor this door sets; 1 sets OneBlock, 2 sets
		// TwoBlock, and any other value sets neither.
		if (OpenMain == 1)
		{
			MainDoor.GetComponent<MainDoor>().OneBlock = true;
		}

		if (OpenMain == 2)
		{
			MainDoor.GetComponent<MainDoor>().TwoBlock = true;
		}
		// Making the body non-kinematic and detaching it from its parent hands the door over to
		// physics.
		GetComponent<Rigidbody>().isKinematic = false;
		transform.SetParent(null);
		Debug.Log("Открыто");
		OpenDoor.tag = "Use";
		tag = ("Untagged");
		Sound.enabled =true;

		if(IfOpenRoom == true)
		{
			 getting.grannyAI.Vanna = true;
		}
	}
}
