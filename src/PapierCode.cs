/*
 * Two seconds after Start, copies the unlock code string from the linked Code component into the
 * TextMeshPro label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
public class PapierCode : MonoBehaviour
{
   
    public Code codeScr;

    public TextMeshPro textPro;

    void Start()
    {
        StartCoroutine("CodeGer");
    }

    IEnumerator CodeGer()
    {
        yield return new WaitForSeconds(2);
        textPro.text = codeScr.UnblockCode;
    }
}
