/*
 * Holds four resource counters (foot, kolonisty, derevo, metall) and writes each one to its Text
 * label every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class ResourcesManager : MonoBehaviour
{
    public int foot;
    public int kolonisty;
    public int derevo;
    public int metall;

    public Text footTxt;
    public Text KolonistyTxt;
    public Text DerevoTxt;
    public Text MetallTxt;

    public GameObject[] Derevya;
    public GameObject[] Krovati;
    void Start()
    {
    
    }

    void Update()
    {
    footTxt.text = "Еда: " + foot.ToString();
    KolonistyTxt.text = "Колонисты: " + kolonisty.ToString();
    DerevoTxt.text = "Дерево: " + derevo.ToString();
    MetallTxt.text = "Железо: " + metall.ToString();

    // The bed and tree arrays are rebuilt by tag every frame, so Lesnik always chooses from
    // objects that still exist.
    Krovati = GameObject.FindGameObjectsWithTag("Krovat");
    Derevya = GameObject.FindGameObjectsWithTag("Tree");
    }

      
}
