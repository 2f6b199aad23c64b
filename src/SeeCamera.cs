/*
 * Drives an item inspection view: every frame it copies the inspected item's ItemStory text into
 * Story, and button handlers zoom the item along z by DeformPosition or reset its rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeeCamera : MonoBehaviour
{
    public Text Story;
    public GameObject item;
    public int neutral;
    public float DeformPosition;
    public GetItem gi;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(item != null)
        {
            Story.text = item.GetComponent<ItemStory>().itemStoryStr;

        }
    }
    public void PlusPosition()
    {
        // neutral counts zoom steps and is checked before being incremented, so it can reach 3
        // here and -3 in MinusPosition.
        if (neutral <= 2)
        {
            item.gameObject.transform.localPosition = new Vector3(item.transform.position.x, item.transform.position.y, item.transform.position.z + DeformPosition);
            neutral++;
        }
    }
    public void MinusPosition()
    {
        if (neutral >= -2)
        {
            item.gameObject.transform.localPosition = new Vector3(item.transform.position.x, item.transform.position.y, item.transform.position.z - DeformPosition);
            neutral--;
        }
    }
    public void ResetRot()
    {
        item.transform.rotation = this.transform.rotation;
    }


}
