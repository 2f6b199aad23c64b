/*
 * Drives the keypad for whichever Code object the camera is looking at. Each frame it joins the
 * four display texts into codeNum and casts a 3-unit ray from the main camera. While that ray hits
 * a Code-tagged object, it shows the panel and copies the target's digits. It resets a full wrong
 * entry, and on a match it retags the target and sets its Unblock flag. The digit buttons fill the
 * display from left to right, tracked by symbol.
 */
using UnityEngine;
using UnityEngine.UI;

public class CodeBlock : MonoBehaviour
{
    public GameObject CodePanel;
    /// <summary>
    /// Copies of the targeted Code's digits, refreshed on every frame the ray is on a Code object.
    /// </summary>
    public int _1, _2, _3, _4;

    public Text Number_1;
    public Text Number_2;
    public Text Number_3;
    public Text Number_4;
    /// <summary>
    /// Next display slot to fill, from 1 to 4; 5 means all four are filled, and the buttons then do
    /// nothing until Update resets it to 1.
    /// </summary>
    public int symbol = 1;
    public string codeNum;

    void Start()
    {

    }

    void Update()
    {
        // Built before the ray test, so it holds the display as it stood when this Update began,
        // including the dash placeholders after a reset.
        codeNum = Number_1.text + Number_2.text + Number_3.text + Number_4.text;

        Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
        // The panel shows only while the ray hits a Code object; anything else, or empty space,
        // hides it.
        if (Physics.Raycast(ray, out RaycastHit hit, 3f))
        {
            if (hit.collider.tag == "Code")
            {
                CodePanel.SetActive(true);
                _1 = hit.collider.gameObject.GetComponent<Code>().One;
                _2 = hit.collider.gameObject.GetComponent<Code>().Two;
                _3 = hit.collider.gameObject.GetComponent<Code>().Three;
                _4 = hit.collider.gameObject.GetComponent<Code>().Four;
            }
            // A wrong entry is judged only on a Code object, once all four slots are filled. With
            // target 3071, typing 3072 leaves symbol at 5 and codeNum at 3072, so the display
            // returns to dashes and entry restarts at slot 1.
            if (symbol > 4 && hit.collider.tag == "Code" && codeNum != hit.collider.gameObject.GetComponent<Code>().UnblockCode)
            {
                symbol = 1;
                Number_1.text = "-";
                Number_2.text = "-";
                Number_3.text = "-";
                Number_4.text = "-";
                Debug.Log("НЕВЕРНЫЙ ПАРОЛЬ");
            }
            if (hit.collider.tag != "Code")
            {
                CodePanel.SetActive(false);
            }
        }
        else CodePanel.SetActive(false);
        // hit stays at its default when the ray misses, so the null check keeps this block from
        // running then. With target 3071 and display 3071, the door unlocks.
        if (hit.collider != null && hit.collider.tag == "Code" && codeNum == hit.collider.gameObject.GetComponent<Code>().UnblockCode)
        {
            // Retagging stops this object from counting as a keypad, so later frames neither
            // unlock it again nor show its panel.
            hit.collider.gameObject.tag = "Finish";
            // Code.Update reads this flag every frame and keeps the door Animator open from then
            // on.
            hit.collider.gameObject.GetComponent<Code>().Unblock = true;
            Debug.Log("ДВЕРЬ ОТКРЫТА");
        }
    }

    #region КНОПКИ
    /// <summary>
    /// Each digit button writes its digit into the slot that symbol points at and then advances
    /// symbol; all ten buttons follow this pattern and differ only in the digit.
    /// </summary>
    public void Number__1()
    {
        if (symbol == 1)
        {
            Number_1.text = "1";
            symbol++;
        }
        else if (symbol == 2)
        {
            Number_2.text = "1";
            symbol++;
        }
        else if (symbol == 3)
        {
            Number_3.text = "1";
            symbol++;
        }
        else if (symbol == 4)
        {
            Number_4.text = "1";
            symbol++;
        }
    }
    public void Number__2()
    {
        if (symbol == 1)
        {
            Number_1.text = "2";
            symbol++;
        }
        else if (symbol == 2)
        {
            Number_2.text = "2";
            symbol++;
        }
        else if (symbol == 3)
        {
            Number_3.text = "2";
            symbol++;
        }
        else if (symbol == 4)
        {
            Number_4.text = "2";
            symbol++;
        }
    }
    public void Number__3()
    {
        if (symbol == 1)
        {
            Number_1.text = "3";
            symbol++;
        }
        else if (symbol == 2)
        {
            Number_2.text = "3";
            symbol++;
        }
        else if (symbol == 3)
        {
            Number_3.text = "3";
            symbol++;
        }
        else if (symbol == 4)
        {
            Number_4.text = "3";
            symbol++;
        }
    }
    public void Number__4()
    {
        if (symbol == 1)
        {
            Number_1.text = "4";
            symbol++;
        }
        else if (symbol == 2)
        {
            Number_2.text = "4";
            symbol++;
        }
        else if (symbol == 3)
        {
            Number_3.text = "4";
            symbol++;
        }
        else if (symbol == 4)
        {
            Number_4.text = "4";
            symbol++;
        }
    }
    public void Number__5()
    {
        if (symbol == 1)
        {
            Number_1.text = "5";
            symbol++;
        }
        else if (symbol == 2)
        {
            Number_2.text = "5";
            symbol++;
        }
        else if (symbol == 3)
        {
            Number_3.text = "5";
            symbol++;
        }
        else if (symbol == 4)
        {
            Number_4.text = "5";
            symbol++;
        }
    }
    public void Number__6()
    {
        if (symbol == 1)
        {
            Number_1.text = "6";
            symbol++;
        }
        else if (symbol == 2)
        {
            Number_2.text = "6";
            symbol++;
        }
        else if (symbol == 3)
        {
            Number_3.text = "6";
            symbol++;
        }
        else if (symbol == 4)
        {
            Number_4.text = "6";
            symbol++;
        }
    }
    public void Number__7()
    {
        if (symbol == 1)
        {
            Number_1.text = "7";
            symbol++;
        }
        else if (symbol == 2)
        {
            Number_2.text = "7";
            symbol++;
        }
        else if (symbol == 3)
        {
            Number_3.text = "7";
            symbol++;
        }
        else if (symbol == 4)
        {
            Number_4.text = "7";
            symbol++;
        }
    }
    public void Number__8()
    {
        if (symbol == 1)
        {
            Number_1.text = "8";
            symbol++;
        }
        else if (symbol == 2)
        {
            Number_2.text = "8";
            symbol++;
        }
        else if (symbol == 3)
        {
            Number_3.text = "8";
            symbol++;
        }
        else if (symbol == 4)
        {
            Number_4.text = "8";
            symbol++;
        }
    }
    public void Number__9()
    {
        if (symbol == 1)
        {
            Number_1.text = "9";
            symbol++;
        }
        else if (symbol == 2)
        {
            Number_2.text = "9";
            symbol++;
        }
        else if (symbol == 3)
        {
            Number_3.text = "9";
            symbol++;
        }
        else if (symbol == 4)
        {
            Number_4.text = "9";
            symbol++;
        }
    }
    public void Number__0()
    {
        if (symbol == 1)
        {
            Number_1.text = "0";
            symbol++;
        }
        else if (symbol == 2)
        {
            Number_2.text = "0";
            symbol++;
        }
        else if (symbol == 3)
        {
            Number_3.text = "0";
            symbol++;
        }
        else if (symbol == 4)
        {
            Number_4.text = "0";
            symbol++;
        }
    }
    #endregion
}
