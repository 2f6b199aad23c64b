/*
 * Holds a single integer id exposed in the Inspector, with no logic.
 */
using UnityEngine;

public class FiedIdentity : MonoBehaviour
{
    public int id;
}
