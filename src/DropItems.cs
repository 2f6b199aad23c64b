/*
 * Drops an item from one of five inventory slots into the world. Update turns the item ID in the
 * chosen slot of FieldsManager into the matching prefab from ItemsObject each frame. DropItem then
 * hides that item's icon in the slot, spawns the prefab at the DropPoint object and retags the
 * slot "Null". DropItem relies on Update having already run, so that Drop_Item matches the slot's
 * current ID.
 */
using UnityEngine;

public class DropItems : MonoBehaviour
{
	private Fields Manager;
	private FieldsManager FieldsManagers;
	private GameObject DropPoint;
	/// <summary>
	/// Selects the slot to read and drop, from 1 to 5. Any other value makes Update and DropItem do
	/// nothing.
	/// </summary>
	public int field;
	private ItemsObject items;
	public int ItemFieldID;
	private GameObject Drop_Item;

	void Start()
    {
		items = GameObject.FindGameObjectWithTag("GameManager").GetComponent<ItemsObject>();
		DropPoint = GameObject.FindGameObjectWithTag("DropPoint");
		Manager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<Fields>();
		FieldsManagers = GameObject.FindGameObjectWithTag("GameManager").GetComponent<FieldsManager>();
	}

	// Update is called once per frame
	void Update()
	{
		if (field == 1)
			ItemFieldID = FieldsManagers.Field_1;

		if (field == 2)
			ItemFieldID = FieldsManagers.Field_2;

		if (field == 3)
			ItemFieldID = FieldsManagers.Field_3;

		if (field == 4)
			ItemFieldID = FieldsManagers.Field_4;

		if (field == 5)
			ItemFieldID = FieldsManagers.Field_5;



		// If the ID is not -1, 0, 1 or 2, Drop_Item keeps the prefab chosen on an earlier frame.
		if (ItemFieldID == -1)
			Drop_Item = null;

		if (ItemFieldID == 0)
			Drop_Item = items.Flashlight;

		if (ItemFieldID == 1)
			Drop_Item = items.Knife;

		if (ItemFieldID == 2)
			Drop_Item = items.Lopata;
		
	}

	/// <summary>
	/// The slot's child at the index equal to the item ID is hidden, so each slot's children must
	/// be ordered by item ID. For example, with field 3 and Field_3 = 1, child 1 of AllFields[2] is
	/// hidden and the Knife prefab is spawned.
	/// </summary>
	public void DropItem()
	{
		if(field == 1)
		{
			Manager.AllFields[0].transform.GetChild(FieldsManagers.Field_1).gameObject.SetActive(false);
			Instantiate(Drop_Item, DropPoint.transform.position, DropPoint.transform.rotation);
			Manager.AllFields[0].gameObject.tag = ("Null");
		}

		if (field == 2)
		{
			Manager.AllFields[1].transform.GetChild(FieldsManagers.Field_2).gameObject.SetActive(false);
			Instantiate(Drop_Item, DropPoint.transform.position, DropPoint.transform.rotation);
			Manager.AllFields[1].gameObject.tag = ("Null");
		}

		if (field == 3)
		{
			Manager.AllFields[2].transform.GetChild(FieldsManagers.Field_3).gameObject.SetActive(false);
			Instantiate(Drop_Item, DropPoint.transform.position, DropPoint.transform.rotation);
			Manager.AllFields[2].gameObject.tag = ("Null");
		}

		if (field == 4)
		{
			Manager.AllFields[3].transform.GetChild(FieldsManagers.Field_4).gameObject.SetActive(false);
			Instantiate(Drop_Item, DropPoint.transform.position, DropPoint.transform.rotation);
			Manager.AllFields[3].gameObject.tag = ("Null");
		}

		if (field == 5)
		{
			Manager.AllFields[4].transform.GetChild(FieldsManagers.Field_5).gameObject.SetActive(false);
			Instantiate(Drop_Item, DropPoint.transform.position, DropPoint.transform.rotation);
			Manager.AllFields[4].gameObject.tag = ("Null");
		}
	}
}
