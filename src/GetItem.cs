using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GetItem : MonoBehaviour
{
    
    public GameObject[] Controls;

    public GameObject GuideCamera;

    public GameObject ActionButton;

    public GameObject DropButton;

    public GameObject[] SeeTools;

    public float SpeedJoystick;

    public GameObject Camera_Next;

    public GameObject Camera_Next_2;

    public Transform RotItem;

    public Text INFO;

    public GameObject SeeLight;

    public CharacterController PlayerContr;

    public GameObject CurrItem;

    public GameObject itemObj; //Переменная объекта, которую мы подобрали

    private bool Act; //Данная перменная нужна для проверки, подобрали ли мы объект или нет

    public Quaternion rot; //Поворот для камер
    public SeeCamera seeCam;

    private bool UpDown;

    public bool ItemInHand; //Переменная, которая является true, если мы подобрали объект, и false - если не подобрали

    public GameObject UsingButton; //Gui Кнопка UsingButton
    public GameObject Player;

    public GameObject[] ShkafCam;

    public GameObject OutButton;

    public RectTransform DownButton;

    public AudioClip Skrip;

    public  GameObject RaySetting;

    public GameObject RadioTXT; //Переменная радио

    public GrannyAI grannyAI; //Переменная для класса granny

    public AudioClip Jashik; //Звук для открытия (ящика, а не замка, то есть не IronDoor)

    public GameObject PauseUI;

    public MainDoor MainDoorScr;

    public Material GreenButton;

    public GameObject SphereAct;

    public GameObject OpenDoor;

    public GameObject Resheto_1, Resheto_2;

    public CraftManager CM;

    void Awake()
    {
        //Создаем массив наших камер для шкафчика. Полученный массив активируется вовремя использования шкафчика, то есть в кнопке Use
        ShkafCam = GameObject.FindGameObjectsWithTag("ShkafCam");
        Camera.main.transform.localPosition = new Vector3(0, 0.56f, 0);
    }
    #region Start

    void Start()
    {
        SeeLight.SetActive(false);
        SpeedJoystick = 0.4f;
        //Выключаем гайд камеру
        GuideCamera.GetComponent<Camera>().enabled = false;

        //Выключаем камеры шкафчиков
        foreach (GameObject cam in ShkafCam)
        {
            cam.SetActive(false);
        }

        foreach (GameObject t in SeeTools)
        {

            t.SetActive(false);

        }

    }
    #endregion
    #region Update

    void Update()
    {

        if (Player == null)
        {
            Player = GameObject.FindGameObjectWithTag("Player");
            Debug.Log("GetItem осуществляет поиск игрока");
        }
        if (RotItem == null)
        {
            RotItem = Camera.main.transform.GetChild(2);
        }
        if (PlayerContr == null)
        {
            PlayerContr = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterController>();
        }
        if (RaySetting == null)
        {
            RaySetting = GameObject.FindGameObjectWithTag("RaySetting");
        }

        if (Act) DropButton.SetActive(true);
        else DropButton.SetActive(false);

        Ray RayHit = new Ray(Camera.main.transform.position, Camera.main.transform.forward); //Для того, чтобы узнать, есть ли перед нами объект, мы используем RayHit

        RaycastHit CastHit; //RayCast для того, чтобы узнать, с чем именно мы пересекаемся

        if (Physics.Raycast(RayHit, out CastHit, 3f)) //Проверяем, пересекается ли луч RayHit с каким-либо объектом достаточно близко - менее чем 3м.
        {

            CurrItem = CastHit.collider.gameObject;

            if (CastHit.collider.tag == "Use") //Если мы смотрим в объект с тегом ИСПОЛЬЗОВАТЬ, то нужно включить кнопку ИСПОЛЬЗОВАТЬ
            {
                UsingButton.SetActive(true);

            }
            if (CastHit.collider.tag != "Use") UsingButton.SetActive(false); //в противном случае, если мы не смотрим на какой-либо объект, выключаем кнопку

            if (ItemInHand == false) //Если в руке у нас НЕТ предмета, то мы даем возможность подобрать объект.
            {
                if (CastHit.collider.tag =="Get") //Если мы смотрим в объект с тегом ПОДОБРАТЬ, то нужно включить кнопку ДЕЙСТВИЕ
                {
                    ActionButton.SetActive(true);
                    CurrItem = CastHit.collider.gameObject;
                }
                if (CastHit.collider.tag != "Get") ActionButton.SetActive(false); //в противном случае, если мы не смотрим на какой-либо объект, выключаем кнопку
            }

            if (ItemInHand == true) ActionButton.SetActive(false); //Если мы держим в руке предмет, то кнопка будет всегда выключена - неважно, куда мы смотрим   
        }
        else //Луч ни с чем не пересекся: перед нами ничего нет, выключаем обе кнопки
        {
            CurrItem = null;
            UsingButton.SetActive(false);
            ActionButton.SetActive(false);
        }
    }
    #endregion
    public void Use()
    {
        if(CurrItem.name == "Button")
        {
            CurrItem.gameObject.GetComponent<Renderer>().material = GreenButton;
            OpenDoor.GetComponent<Animator>().enabled = true;
            SphereAct.GetComponent<Renderer>().material = GreenButton;
        }
        if (CurrItem.name == "Room_1")
        {
            Player.transform.position = new Vector3(101.507f, 35.57f, 37.74f);
        }
        if(CurrItem.name == "Radio" && itemObj != null)
        {
            if (itemObj.name == "Kaseta")//Если название объекта - "Radio" - проверка, второй объект - нужная кассета
            {
                RadioTXT.SetActive(true); //Включаем текст GUI
                Time.timeScale = 0; //Останавливаем игру
            }
        }

        if (CurrItem.name == "Derevo" && itemObj != null)
        {
            if (itemObj.name == "Screwdriver")//Если название объекта - "Derevo" - проверка, второй объект - нужная отвертка
            {
                CurrItem.GetComponent<Rigidbody>().isKinematic = false;
                MainDoorScr.HammerBlock = true;
            }
        }
        if (CurrItem.name == "1" && itemObj != null)
        {
            itemObj.transform.position = new Vector3(CurrItem.transform.position.x, CurrItem.transform.position.y + 0.2f, CurrItem.transform.position.z);
            itemObj.transform.SetParent(null);
            itemObj = null;
            ItemInHand = false;
            Act = false; //Данная перменная нужна для проверки, подобрали ли мы объект или нет
        }
        if (CurrItem.name == "2" && itemObj != null)
        {
            itemObj.transform.position = new Vector3(CurrItem.transform.position.x, CurrItem.transform.position.y + 0.2f, CurrItem.transform.position.z);
            itemObj.transform.SetParent(null);
            itemObj = null;
            ItemInHand = false;
            Act = false; //Данная перменная нужна для проверки, подобрали ли мы объект или нет
        }
        if (CurrItem.name == "3" && itemObj != null)
        {
            itemObj.transform.position = new Vector3(CurrItem.transform.position.x, CurrItem.transform.position.y + 0.2f, CurrItem.transform.position.z);
            itemObj.transform.SetParent(null);
            itemObj = null;
            ItemInHand = false;
            Act = false; //Данная перменная нужна для проверки, подобрали ли мы объект или нет
        }
        if (CurrItem.name == "Resheto" && itemObj != null)
        {
            if (itemObj.name == "Screwdriver")//Если название объекта - "Resheto" - проверка, второй объект - нужная отвертка
            {
                Resheto_1.GetComponent<Animator>().enabled = true;
                Resheto_2.GetComponent<Animator>().enabled = true;
            }
        }
        if (CurrItem.name == "Door_Iron")
        {
            if (itemObj != null)//Если название объекта - "Door_Iron" - проверка, второй объект - нужное шило
            {
                if (itemObj.name == "Шило")
                {
                    StartCoroutine("IronDoor");
                    grannyAI.StartRoom = true; //После открытия, добавляется новая точка для бабки по тегу StartRoom
                }
            }
            else //Если двери нужен второй объект и его нет, мы показываем надпись. Если нам нужен второй объект - мы не можем просто нажать на кнопку ДЕЙСТВИЕ и открыть ее
            {
                //Все аналогично и для других классов
                Debug.Log("РАБОТАЕТ");
                INFO.text = "Need to open the lock";
                StartCoroutine("INFOtxt");
            }
        }

        if (CurrItem.name == "Ground")
        {
            if (itemObj != null && itemObj.name == "Lopata")//Если название объекта - "Ground" - проверка, второй объект - нужная лопата
            {
                StartCoroutine("Ground");
            }
        }

        if (CurrItem.name == "Door_Knife")
        {
            if (itemObj != null)
            {
                if (itemObj.name == "Knife")//Если название объекта - "Door_Knife" - проверка, второй объект - нужный нож
                {
                    CurrItem.name = "Door";
                    INFO.text = "The door is open";
                    StartCoroutine("INFOtxt");
                    grannyAI.Garage = true;
                }
            }
            else
            {
                Debug.Log("РАБОТАЕТ");
                INFO.text = "Need to open the lock";
                StartCoroutine("INFOtxt");
            }
        }
        if (CurrItem.name == "Room_2")
        {
            Player.transform.position = new Vector3(105.7f, 35.73f, 36.64f);
        }
        if (CurrItem.name == "Block")
        {
            CurrItem.GetComponent<Door>().CheckUnblock();
        }
        if (CurrItem.name == "Door") //На сценах есть двери, которые открываются не переходом в другую сцену, а тем, что открывается сама дверь - такую дверь использует класс Door_Unblock
        {
            CurrItem.GetComponent<Door_Unblock>().Unblocking(); //Поэтому вызывается класс Door_Unblock.
            Debug.Log("OPENED");
            if (CurrItem.GetComponent<Door_Unblock>().OthSound==false)
            CurrItem.GetComponent<AudioSource>().PlayOneShot(Skrip);
            else
                CurrItem.GetComponent<AudioSource>().PlayOneShot(Jashik);
        }
        if (CurrItem.name == "Shkaf")
        {
            ShkafIn();
        }
    }
    public void Get()
    {

        if (CurrItem.GetComponent<RotateAr>().See == true)
            ItemGet();
        else
            ItemSee();
    }
    public void ShkafIn()
    {
        Act = false;
        foreach (GameObject o in Controls)
        {
            o.SetActive(false);
        }

        CurrItem.transform.GetChild(0).gameObject.SetActive(true);
        Player.SetActive(false);
        OutButton.SetActive(true);
    }

    public void ShkafOut()
    {
        if (ItemInHand == true)
        {
            Act = true;
        }
        else if (ItemInHand == false) Act = false;
        foreach (GameObject cam in ShkafCam)
        {
            cam.SetActive(false);
        }

        foreach (GameObject con in Controls) //Включаем Gui элементы
        {
            con.SetActive(true);
        }

        Player.SetActive(true);
        OutButton.SetActive(false);
    }
    public void OutSee()
    {
        SeeLight.SetActive(false);
        RotItem.transform.localPosition = new Vector3(0, 0, 3); //Возвращаем предмет в первоначальное позиционирование
        Act = true;

        RaySetting.transform.localPosition = new Vector3(0, 0, 2.8f);

        Camera.main.depth = 0; //Во время рассматривания предмета отображение рабочей камеры было другим

        ItemInHand = true; //Данная перменная является true, если мы подобрали объект, и false - если не подобрали.
        GuideCamera.GetComponent<Camera>().enabled = false; //Эта камера нужна для того, чтобы мы не увидели перед предметом, который мы рассматриваем, еще один рассматриваемый предмет


        //Делаем предмет дочерним для камеры и позиционируем его
        itemObj.transform.SetParent(Camera.main.transform);
        itemObj.transform.localPosition = new Vector3(0.317f, -0.1480009f, 0.491f);
        itemObj.transform.rotation = RotItem.transform.rotation;


        itemObj.GetComponent<RotateAr>().UsingD = false; //Отключаем вращение объекта
        itemObj.GetComponent<Rigidbody>().isKinematic = true;
        itemObj.GetComponent<RotateAr>().See = true;



        Time.timeScale = 1;  //Время, которое прошло в игре, возвращается к норме

        foreach (GameObject t in SeeTools)
        {

            t.SetActive(false);

        }
        foreach (GameObject c in Controls)
        {

            c.SetActive(true);

        }
    }

    public void Drop()
    {
        Act = false;
        itemObj.GetComponent<Rigidbody>().isKinematic = false;
        itemObj.transform.SetParent(null);
        itemObj.GetComponent<Rigidbody>().AddForce(itemObj.transform.forward * 250);
        itemObj = null;
        ItemInHand = false;
        StartCoroutine("Dropping");
    }
    #region Down
    public void Down()
    {
        //Каждый раз, когда активируется эта функция, переменная меняется. В случае, если UpDown = false, персонаж приседает. 
        //В случае, если true, персонаж встает

        if (UpDown == false)
        {
            PlayerContr.height = 1;
            UpDown = true;
            SpeedJoystick = SpeedJoystick - 0.3f;
            DownButton.transform.Rotate(0, 0, 180);


        }
        else if (UpDown == true)
        {
            PlayerContr.height = 2;

            UpDown = false;
            SpeedJoystick = SpeedJoystick + 0.3f;
            DownButton.transform.Rotate(0, 0, -180);
        }
    }
    #endregion

    #region Coroutines
    IEnumerator Dropping()
    {
        if (Camera.main.transform.childCount < 4) yield break;
        Transform Child = Camera.main.transform.GetChild(3);
        Child.localPosition = Vector3.zero;
        yield return new WaitForSeconds(0.1f);
        Child.GetComponent<Rigidbody>().isKinematic = false;
        yield return new WaitForSeconds(0.2f);
        Child.SetParent(null);
        yield return new WaitForSeconds(0.3f);
        Child.GetComponent<Rigidbody>().AddForce(Child.forward * 250);
    }
    void ItemSee()
    {
        SeeLight.SetActive(true);
        RaySetting.transform.localPosition = new Vector3(0, 0, 1f);
        RotItem.transform.localPosition = new Vector3(0, 0, 1.1f);
        itemObj = CurrItem;
        seeCam.item = CurrItem;


        //Выключаем все GUI
        foreach (GameObject c in Controls)
        {

            c.SetActive(false);

        }

        foreach (GameObject t in SeeTools)
        {

            t.SetActive(true);

        }


        Camera.main.depth = -5;
        //Следующие действия просто позиционируют предмет так, как нам нужно. 
        ItemInHand = true;
        itemObj.transform.rotation = RotItem.gameObject.transform.rotation;
        GuideCamera.GetComponent<Camera>().enabled = true;
        itemObj.transform.SetParent(null);
        itemObj.transform.position = new Vector3(8.6496f, -38.2f, 16.45f) ;
        itemObj.GetComponent<Rigidbody>().isKinematic = true;
        itemObj.GetComponent<RotateAr>().UsingD = true; //Даем возможность вращать предмет
        Time.timeScale = 0;
    }

    void ItemGet()
    {
        Act = true;
        itemObj = CurrItem;
        ItemInHand = true; //Данная перменная является true, если мы подобрали объект, и false - если не подобрали
        Camera.main.depth = 0; //Возвращаем в норму present priority камеры = 0
        GuideCamera.GetComponent<Camera>().enabled = false; //Выключаем гайд камеру - потому что она нам не нужна пока у нас нет предмета в руках
        itemObj.transform.SetParent(Camera.main.transform); //Выкладываем предмет на камеру (потому что мы смотрим из глаз игрока)
        itemObj.transform.localPosition = new Vector3(0.317f, -0.191f, 0.331f); //Позиционируем предмет
        itemObj.transform.rotation = RotItem.transform.rotation; //Даем нормальное позиционирование
        itemObj.GetComponent<RotateAr>().UsingD = false; //Отключаем вращение предмета
        itemObj.GetComponent<RotateAr>().See = true;
        itemObj.GetComponent<Rigidbody>().isKinematic = true; //Делаем Киниматиком, чтобы предмет ни во что не врезался

        Time.timeScale = 1; //Начинаем играть в игру. 
        
        
        //Отбражаем все GUI-controls
        foreach (GameObject c in Controls)
        {

            c.SetActive(true);

        }
    }

    IEnumerator INFOtxt()
    {
        INFO.gameObject.SetActive(true);
        yield return new WaitForSeconds(4f);
        INFO.gameObject.SetActive(false);

    }

    private IEnumerator IronDoor()
    {
        GameObject DoorIron = CurrItem; //Дверь, которую взламываем: CurrItem за время ожидания может смениться
        DoorIron.GetComponent<Door_Unblock>().Anim.SetTrigger("Hack");
        itemObj.SetActive(false);
        Act = false;

        yield return new WaitForSeconds(1.3f);

        itemObj.SetActive(true);
        DoorIron.name = "Door";

        Act = true;
        DoorIron.GetComponent<Door_Unblock>().Open();
        INFO.text = "The door is open";
        StartCoroutine("INFOtxt");
    }

    IEnumerator Ground()
    {
        CurrItem.GetComponent<Animator>().enabled = true;
        itemObj.SetActive(false);
        Act = false;

        yield return new WaitForSeconds(1.3f);

        itemObj.SetActive(true);

        Act = true; //Данная перменная нужна для проверки, подобрали ли мы объект или нет
    }

    #endregion
    public void TXToff()
    {
        RadioTXT.SetActive(false); //Выключаем текст радио
        Time.timeScale = 1; //Включаем время
    }


    public void SearchPlayer() //Для GrannyAI. Осуществляет поиск игрока - на случай, если игрок убит классом GrannyToPlayer
    {
        if (Player == null)
            Player = GameObject.FindGameObjectWithTag("Player");
    }
    public void OpenPause() //Функция включает PauseMenu в игре
    {
        PauseUI.SetActive(true);
        Time.timeScale = 0;
    }
    public void ClosedPause() //Функция отключает PauseMenu в игре
    {
        PauseUI.SetActive(false);
        Time.timeScale = 1;
    }
    public void ToMenu()
    {
        Time.timeScale = 1;
        Application.LoadLevel("Menu");
    }
}
