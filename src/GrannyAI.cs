using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class GrannyAI : MonoBehaviour
{
    public NavMeshAgent Agent; 

    public Transform[] Points; //Массив точек, которые граннии проходит

    private Animator Anim;

    private AudioSource Sound;

    private BoxCollider BC;

    private GetItem GI;

    private bool TargetPlayer;

    public bool StartRoom;

    public bool Garage;

    public bool Vanna;

    public GameObject StartRoomPoint;

    public GameObject GaragePoint;

    public GameObject VannaPoint;

    public GameObject SeePoint;

    public EventsManager Ev;

    public bool Check;

    private GameObject Player;

    public float Dist;

    // Start is called before the first frame update
    void Start()
    {
        GI = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GetItem>();
        Anim = GetComponent<Animator>();
        Agent = GetComponent<NavMeshAgent>();
        Sound = GetComponent<AudioSource>();
        BC = GetComponent<BoxCollider>();
        StartCoroutine("CheckPoint");
        BC.enabled = false;

    }

    private void Update()
    {
        Ray DoorRay = new Ray(gameObject.transform.position, gameObject.transform.forward); //Для того, чтобы узнать, есть ли перед нами объект, мы используем DoorRay

      RaycastHit DoorHit; //RayCast для того, чтобы узнать, с чем именно мы пересекаемся
        if(Physics.Raycast(DoorRay,out DoorHit,3f) && DoorHit.collider.name =="Door" && DoorHit.collider.tag =="Use")
        {
            DoorHit.collider.gameObject.GetComponent<Door_Unblock>().Open();
        }


        if (Player == null)
        {
            Player = GameObject.FindGameObjectWithTag("Player");
        }

        if (StartRoom)
        {
            Points[6] = StartRoomPoint.transform;
        }
        if (Garage)
        {
            Points[7] = GaragePoint.transform;
        }

        if (Vanna)
        {
            Points[8] = VannaPoint.transform;
        }

        if (Agent.remainingDistance == 0 && Check == false) //Если бабка за время ходьбы дошла до точки 
        {
            Debug.Log("CHECK POINT");
            StartCoroutine("CheckPoint");  //Мы используем код CheckPoint
            Check = true;
        }
    }

    IEnumerator CheckPoint()
    {
        Anim.SetTrigger("idle");
        Sound.enabled = false;
        yield return new WaitForSeconds(4);
        Anim.SetTrigger("run"); 
        Check = false;
        Sound.enabled = true;
        Agent.SetDestination(Points[Random.Range(0, Points.Length)].position); //Затем мы ставим бабку в рандомную точку, которая есть в массиве точек
    }

    IEnumerator KillPlayer()
    {
        //В данной корутине обрабатывается взятие бабкой в руки ножа и убийство с последующим включением нового класса
        Agent.enabled = false;
        Camera.main.transform.LookAt(SeePoint.transform);
        Anim.SetTrigger("kill");
        Debug.Log("Игрок убит");
        if (GI.ItemInHand == true)
            GI.Drop();
        foreach (GameObject con in GI.Controls)
        {
            con.SetActive(false);
        }
        yield return new WaitForSeconds(2);
        Anim.SetTrigger("idle");
        Ev.kills += 1;
        Ev.PlayerKills();
        GI.SearchPlayer();
    }

    IEnumerator ToPlayer()
    {
        Agent.enabled = false;
        yield return new WaitForSeconds(0.2f);
        Agent.enabled = true;
        Agent.SetDestination(Player.transform.position);
    }
}
