/*
 * Plays the start-of-day intro. Awake enables the GetItem manager and starts StartGame, which
 * hides the manager's controls and shows the start camera and day text for 3.2 seconds. It then
 * swaps them for the player and restores the controls. Start separately hides the FalseForStart
 * objects, and Update looks up the Player by tag again whenever the reference is lost.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartManager : MonoBehaviour
{
	public GameObject[] FalseForStart;//Обьекты, которые нужно выключить при старте игры
	public GameObject StartCam;//Камера для старта игры
	public GameObject DayText;//Анимация дня
	public GameObject Player;//Игрок
	public GetItem Manager;//Менеджер игры
	public GameObject TouchPad_1;//Тачпад
	public GameObject Joystick_1;//Джойстик
	// Start is called before the first frame update
	void Start()
	{
		foreach (GameObject item in FalseForStart)
		{
			item.SetActive(false);
			Debug.Log("GG");
		}
	}

	void Awake()
	{
		Manager.enabled = true;//Запускаем работу менедежра
		StartCoroutine("StartGame");//запуск корутины StartGame, в которой задаётся обыграш старта игры
	}

	// Update is called once per frame
	void Update()
	{
        if (Player == null)//проверка, есть ли игрок (если пользователь перезапуск уровень, то обьект будет удалён и его нужно будет искать снова)
        {
			Player = GameObject.FindGameObjectWithTag("Player");
			Debug.Log("StartM<anager осуществляет поиск игрока");

		}
	}
	IEnumerator StartGame()
	{
		// The coroutine runs synchronously inside Awake up to its first yield, so RaySetting is
		// found and the controls are hidden before any Start runs.
		Manager.RaySetting = GameObject.FindGameObjectWithTag("RaySetting");
		foreach (GameObject item in Manager.Controls)
		{
			item.SetActive(false);
		}
		Debug.Log("StartDay");
		//включение нужных обьектов
		StartCam.SetActive(true);
		DayText.SetActive(true);
		yield return new WaitForSeconds(3.2f);//время ожидания(анимации)
		//всё зависит от анимации старта дня, так что её нужно кропотливо выбирать
		Manager.PlayerContr = Manager.Player.GetComponent<CharacterController>();
		StartCam.SetActive(false);
		DayText.SetActive(false);
		Player.SetActive(true);
		foreach (GameObject item in Manager.Controls)
		{
			item.SetActive(true);
		}
	}
}
