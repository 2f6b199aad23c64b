/*
 * Reports which item ID lies behind a hotbar slot by copying it into one of FieldsManager's five
 * Field values, chosen by fieldNum.
 */
using UnityEngine;

public class FieldItemID : MonoBehaviour
{
    private FieldsManager fManager;
    public int ID;
    public int fieldNum;
    void Start()
    {
        fManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<FieldsManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // A fieldNum outside 1 to 5 writes nothing. The ID written here comes from the previous
        // frame's raycast, because the ray below runs after these writes.
        if (fieldNum == 1){
            fManager.Field_1 = ID;
        }
        if (fieldNum == 2){
            fManager.Field_2 = ID;
        }
        if (fieldNum == 3){
            fManager.Field_3 = ID;
        }
        if (fieldNum == 4){
            fManager.Field_4 = ID;
        }
        if (fieldNum == 5){
            fManager.Field_5 = ID;
        }
        Ray ray = new Ray(transform.position, -transform.forward);
    	RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 5)) {
            // int.Parse throws if anything within 5 units behind has a tag that is not an integer
            // string.
            ID = int.Parse(hit.collider.tag);
        }

    }
}
