using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class GrannyToPlayer : MonoBehaviour
{
    public NavMeshAgent Agent;

    private GameObject Player;

    public GetItem Manager; 

    public GameObject DeadDisplay; //Экран смерти

    private float Dist; // Дистанция, при приближении на которую, бабка зарежет игрока.

    private GrannyAI AI;

    private Animator Anim;

    private bool Check;

    public GameObject SeePoint;

    public EventsManager Ev;

    public GameObject PlayerPrefab;

    public GameObject PlayerPoint;

    public GameObject GrannyPoint;

    // Start is called before the first frame update
    void Start()
    {
        AI = GetComponent<GrannyAI>();
        Anim = GetComponent<Animator>();
    }

    void Update()
    {
        Ray DoorRay = new Ray(gameObject.transform.position, gameObject.transform.forward); //Для того, чтобы узнать, есть ли перед нами объект, мы используем DoorRay

        RaycastHit DoorHit; //RayCast для того, чтобы узнать, с чем именно мы пересекаемся
        if (Physics.Raycast(DoorRay, out DoorHit, 3f) && DoorHit.collider.name == "Door" && DoorHit.collider.tag == "Use")
        {
            DoorHit.collider.gameObject.GetComponent<Door_Unblock>().Open();
        }
        if (Player == null)
        {
            Player = GameObject.FindGameObjectWithTag("Player");
        }
        //Следующая часть работает обычным способом: бабка начинает движение
        Agent.SetDestination(Player.transform.position);

        Dist = Vector3.Distance(transform.position, Player.transform.position); 

        if (Dist < 2.5f && Check == false && Ev.InvisOn == false) //Если расстаяние между бабкой и игроком меньше 2.5, то начиается убийство
        {
            StartCoroutine("Kill");
            Check = true;
        }

        if (Player.activeSelf == false) //В случае, если игрок пропал (спрятался), выключаем GrannyToPlayer и включаем GrannyAI
        {
            this.enabled = false;
            AI.enabled = true;
        }
    }

    IEnumerator Kill()
    {
        //Здесь и далее, выключается класс GrannyAI
        AI.enabled = false;
        Agent.enabled = false;
        Anim.SetTrigger("kill");
        Camera.main.transform.LookAt(SeePoint.transform);
        //Включается DeadDisplay
        DeadDisplay.SetActive(true);
        this.enabled = false;
        if (Manager.ItemInHand == true)
        {
            Manager.Drop();
        }
        yield return new WaitForSeconds(4); //Ждем 4 секунды, меняем позицио бабки
        this.gameObject.transform.position = GrannyPoint.transform.position;
        Destroy(Player);
        Instantiate(PlayerPrefab, PlayerPoint.transform.position,PlayerPoint.transform.rotation);
        DeadDisplay.SetActive(false); //Отключаем Display
        Ev.kills += 1;
        Ev.PlayerKills();
        this.enabled = false; //Отключаем GrannyToPlayer
        Check = false;
        yield return new WaitForSeconds(6);
        Manager.SearchPlayer();
        AI.enabled = true; //Включаем GrannyAI
        Agent.enabled = true;
    }
}
