using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ImageDrop : MonoBehaviour //Класс для обрабатывания падения картин.
{

    private AudioClip SoundC;

    private AudioSource Source;

    void Start()
    {
        SoundC = Resources.Load("Padenie") as AudioClip; //Загружаем звук падения из Resources
        Source = GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider oth)
    {
        if (oth.tag == "Player")
        {
            GetComponent<Rigidbody>().isKinematic = false; //если мы столкнулись с игроком, включаем возможность падение картины
            StartCoroutine("SoundT");
        }
    }
    IEnumerator SoundT()
    {
        yield return new WaitForSeconds(0.5f);
        Source.PlayOneShot(SoundC); //И не забываем включить звук
    }
}
