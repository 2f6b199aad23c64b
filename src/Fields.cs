/*
 * Runs the hotbar and item pickup. Each frame a 3-unit ray from the main camera looks for a
 * Flashlight, Knife, Lopata or Shkaf, then shows the Use button and a display name. Slots are
 * tracked only by their tags, "Null" for empty and "Full" for occupied, and the Null and Full
 * arrays are rebuilt from those tags every frame. IdentityItem, called from the Use button, fills
 * the first empty slot. For Shkaf it instead hides the player and the controls until ExitShkaf
 * restores them.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fields : MonoBehaviour
{
    public GameObject[] Null;
    public GameObject[] Full;
    public GameObject[] AllFields;
    public GameObject[] AllItems;

    public GameObject UseButton;
    private GameObject Player;
    public GameObject Hotbar;
    public GameObject Joystick;
    public GameObject ExitButton;
    public GameObject[] ShkafCamers;

    private string ItemIdentity;
    public Text ItemName;
    private GameObject DestroysItem;
    private FieldsManager FM;
    private int schet;

    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        FM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<FieldsManager>();
        // Every slot is retagged Null at start, so all slots begin empty whatever tags they had in
        // the scene.
        foreach (GameObject i in AllFields ){
            i.tag = "Null";
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Child 3 of a slot is shown when the slot is Full and hidden when it is Null. This
        // toggling reads the previous frame's arrays, because they are only refreshed on the next
        // lines.
        foreach (GameObject i in Full ){
            i.transform.GetChild(3).gameObject.SetActive(true);
        }
        foreach (GameObject i in Null ){
            i.transform.GetChild(3).gameObject.SetActive(false);
        }
        Null = GameObject.FindGameObjectsWithTag("Null");
        Full = GameObject.FindGameObjectsWithTag("Full");
        Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
    	RaycastHit hit;
		// When the ray hits nothing, the selection is cleared as for any other collider.
		if (Physics.Raycast(ray, out hit, 3)) {
            if(hit.collider.tag == "Flashlight") {
                UseButton.SetActive(true);
                ItemIdentity = hit.collider.tag;
                ItemName.text = "Фонарь";
                DestroysItem = hit.collider.gameObject;
                }
            if(hit.collider.tag == "Knife") {
                UseButton.SetActive(true);
                ItemIdentity = hit.collider.tag;
                ItemName.text = "Нож";
                DestroysItem = hit.collider.gameObject;
                }
            if(hit.collider.tag == "Lopata") {
                UseButton.SetActive(true);
                ItemIdentity = hit.collider.tag;
                ItemName.text = "Лопата";
                DestroysItem = hit.collider.gameObject;
                }
            if(hit.collider.tag == "Shkaf") {
                UseButton.SetActive(true);
                ItemIdentity = hit.collider.tag;
                ItemName.text = "Шкаф";
                DestroysItem = hit.collider.gameObject;
                }
            
            // Any other collider clears the selection, so a later IdentityItem call does nothing.
            if((hit.collider.tag != "Knife")&&(hit.collider.tag != "Flashlight")&&(hit.collider.tag != "Lopata")&&(hit.collider.tag != "Shkaf")){
                ItemName.text = string.Empty;
                ItemIdentity = null;
                DestroysItem = null;
                UseButton.SetActive(false);
            }
        }
        else {
            ItemName.text = string.Empty;
            ItemIdentity = null;
            DestroysItem = null;
            UseButton.SetActive(false);
        }
    }
    public void IdentityItem (){
        // Children 0, 1 and 2 of a slot belong to Flashlight, Knife and Lopata. When every slot is
        // already Full there is no Null[0], and the item stays where it is.
        if (Null.Length == 0 && ItemIdentity != "Shkaf") return;
        if (ItemIdentity == "Flashlight"){
            Null[0].transform.GetChild(0).gameObject.SetActive(true);
            Null[0].tag = "Full";
            Destroy(DestroysItem);
        }
        if (ItemIdentity == "Knife"){
            Null[0].transform.GetChild(1).gameObject.SetActive(true);
            Null[0].tag = "Full";
            Destroy(DestroysItem);
        }
        if (ItemIdentity == "Lopata"){
            Null[0].transform.GetChild(2).gameObject.SetActive(true);
            Null[0].tag = "Full";
            Destroy(DestroysItem);
        }
        if (ItemIdentity == "Shkaf"){
            // A Shkaf is not destroyed; its child 0 is switched on. ExitShkaf switches off every
            // object in ShkafCamers, so that child must be listed there to be undone.
            DestroysItem.transform.GetChild(0).gameObject.SetActive(true);
            Player.SetActive(false);
            Hotbar.SetActive(false);
            UseButton.SetActive(false);
            Joystick.SetActive(false);
            ExitButton.SetActive(true);
            ItemName.text = null;
            
        }
    }

    public void ExitShkaf(){
        foreach (GameObject i in ShkafCamers){
            i.SetActive(false);
        }
        Player.SetActive(true);
        Hotbar.SetActive(true);
        Joystick.SetActive(true);
        ExitButton.SetActive(false);
    }

    
}
