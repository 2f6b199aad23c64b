/*
 * Runs the day cycle, difficulty, game over and invisibility power. Each time the player is
 * caught, PlayerKills plays the day intro and moves to the next day, and each new day slows both
 * the player and the granny. Update reads the difficulty and the invisibility count from
 * PowerManager and stops time once the kill limit is reached.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using TouchControlsKit;

public class EventsManager : MonoBehaviour
{

	public GetItem PlayerSpeed;
	public NavMeshAgent GrannySpeed;
	public Image DayImg;
	public GameObject StartCamera;
	public Sprite[] Days;
	public int kills;
	private GameObject Player;
	public GameObject Deads;

	private PowerManager PowMan;
	public int Invisible;
	public GameObject InvParticle;
	public bool InvisOn;
	public float GrannySpeedTrans;
	public float PlayerSpeedTrans;

	public Text CountInv;
	public Button InvButton;

	public TCKTouchpad TouchpadScr;

	public Slider Sensa;


	void Start()
    {
		PowMan = GameObject.FindGameObjectWithTag("PowerManager").GetComponent<PowerManager>();
		DayOne();
		StartCoroutine("DayStart");
		Time.timeScale = 1;
	}

	/// <summary>
	/// kills must already be incremented before this call; values 1 to 4 pick days two to five.
	/// </summary>
	public void PlayerKills()
	{
		StartCoroutine("DayStart");
		
		if (kills == 1)
		{
			DayTwo();
		}
		if (kills == 2)
		{
			DayThree();
		}
		if (kills == 3)
		{
			DayFour();
		}
		if (kills == 4)
		{
			DayFive();
		}
		


	}

	void Update()
	{

		CountInv.text = Invisible.ToString();
		Invisible = PowMan.InvisibleCount;

		if (Player == null)
		{
			Player = GameObject.FindGameObjectWithTag("Player");
			Debug.Log("EventsManager осуществляет поиск игрока");
		}


		// Step sizes for later days, for example Normal: player 0.4, 0.39, 0.38 and granny 3, 2.8,
		// 2.6; Hard: player 0.4, 0.35 and granny 3, 2.5.
		if (PowMan.Power == ("Normal"))
		{
			PlayerSpeedTrans = 0.01f;
			GrannySpeedTrans = 0.2f;
		}
		if (PowMan.Power == ("Hard"))
		{
			PlayerSpeedTrans = 0.05f;
			GrannySpeedTrans = 0.5f;
		}



		// Setting timeScale to 0 pauses physics and every WaitForSeconds coroutine here, so the
		// day intro and invisibility timers freeze behind the Deads screen.
		if (PowMan.Power == ("Normal") && kills == 4)
		{
			Time.timeScale = 0;
			Deads.SetActive(true);
			DayImg.gameObject.SetActive(false);
		}

		if (PowMan.Power == ("Hard") && kills == 3)
		{
			Time.timeScale = 0;
			Deads.SetActive(true);
			DayImg.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Sets absolute base speeds; the later days subtract from these values.
	/// </summary>
	public void DayOne()
	{
		DayImg.sprite = Days[0];
		PlayerSpeed.SpeedJoystick = 0.4f;
		GrannySpeed.speed = 3f;
	}

	public void DayTwo()
	{
		DayImg.sprite = Days[1];
		PlayerSpeed.SpeedJoystick-= PlayerSpeedTrans;
		GrannySpeed.speed -= GrannySpeedTrans;
	}

	public void DayThree()
	{
		DayImg.sprite = Days[2];
		PlayerSpeed.SpeedJoystick -= PlayerSpeedTrans;
		GrannySpeed.speed -= GrannySpeedTrans;
		PowMan.DeadAds();
	}

	public void DayFour()
	{
		DayImg.sprite = Days[3];
		PlayerSpeed.SpeedJoystick -= PlayerSpeedTrans;
		GrannySpeed.speed -= GrannySpeedTrans;
	}

	public void DayFive()
	{
		DayImg.sprite = Days[4];
		PlayerSpeed.SpeedJoystick -= PlayerSpeedTrans;
		GrannySpeed.speed -= GrannySpeedTrans;
		PowMan.DeadAds();
	}

	/// <summary>
	/// Hides the touch controls and shows the day image and start camera for 2.8 seconds of scaled
	/// time, then restores them.
	/// </summary>
	IEnumerator DayStart()
	{
		foreach(var item in PlayerSpeed.Controls)
		{
			item.SetActive(false);
		}
		DayImg.gameObject.SetActive(true);
		StartCamera.SetActive(true);
		
		yield return new WaitForSeconds(2.8f);
		
		DayImg.gameObject.SetActive(false);
		StartCamera.SetActive(false);
		foreach (var item in PlayerSpeed.Controls)
		{
			item.SetActive(true);
		}
	}

	
	
	/// <summary>
	/// Time.timeScale is global and is not reset by loading a scene, so it is set back to 1 before
	/// leaving a stopped game.
	/// </summary>
	public void ForReset()
	{
		
		Time.timeScale = 1;
		Application.LoadLevel("LoadLevel");
		StartCoroutine("Go");
	
	}
	
	public void ForMenu()
	{
		Time.timeScale = 1;
		Application.LoadLevel("Menu");
	}



	/// <summary>
	/// The count is checked here and again in the coroutine. The charge is spent on PowerManager,
	/// and Update copies the new value back into Invisible.
	/// </summary>
	public void OnInvisible()
	{
		 if (Invisible > 0)
		{
			StartCoroutine("InvisibleOn");
		}
			
	}

	
	IEnumerator InvisibleOn()
	{
		if (Invisible >= 1)
		{
			PowMan.InvisibleCount -= 1;
			InvisOn = true;
			InvParticle.SetActive(true);
			InvButton.interactable = false;
			// The button stays disabled for the whole ten seconds, so the power cannot be started
			// again while it is active.
			yield return new WaitForSeconds(10);
			InvButton.interactable = true;
			InvisOn = false;
			InvParticle.SetActive(false);
		}
	}
}
