/*
 * Acts as the main menu controller. Every frame it maps the PowerMod dropdown to
 * PowerManager.Power and its description. Button handlers load the LoadLevel scene, show or hide
 * the difficulty panel, open a community page, dismiss the intro panel or clear saved prefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartSceneM : MonoBehaviour
{
    public GameObject Vstup;
    public int Check;
    public Dropdown PowerMod;
    public Text Opisanie;
    public GameObject PowerPanel;
    public PowerManager PM;
    // Start is called before the first frame update
    void Start()
    {
        // Requires an object tagged PowerManager in the scene, because Update writes to it every
        // frame.
        PM = GameObject.FindGameObjectWithTag("PowerManager").GetComponent<PowerManager>();
        PowerPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Any dropdown value other than 0 or 1 leaves the previous mode and text unchanged.
        if(PowerMod.value == 0)
        {
            PM.Power = "Normal";
            Opisanie.text = "Normal game mode. 5 day.";
        }
        else if(PowerMod.value == 1)
        {
            PM.Power = "Hard";
            Opisanie.text = "Sophisticated game mode,enemy speed increasted,player speed reducted. 4 day.";
        }
    }

    public void Play()
    {
        SceneManager.LoadScene("LoadLevel");
    }
    public void OpenPower()
    {
        PowerPanel.SetActive(true);
    }
    public void ClosePower()
    {
        PowerPanel.SetActive(false);
    }
    public void ToGroup()
    {
        Application.OpenURL("https://community.example/group");
    }
    public void OFF()
    {
        Vstup.SetActive(false);
        PlayerPrefs.SetInt("Proverka", 1);
    }
    public void DeleteKeys()
    {
        // This also erases the Proverka flag that OFF stores.
        PlayerPrefs.DeleteAll();
    }
}
