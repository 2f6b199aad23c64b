/*
 * Holds Inspector references to Knife, Flashlight and Lopata objects, with no logic.
 */
using UnityEngine;

public class ItemsObject : MonoBehaviour
{
    public GameObject Knife;
    public GameObject Flashlight;
    public GameObject Lopata;
}
