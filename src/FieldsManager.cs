/*
 * Holds the item ID in each of five inventory slots; DropItems reads these IDs and treats -1 as an
 * empty slot.
 */
using UnityEngine;

public class FieldsManager : MonoBehaviour
{
	public int Field_1;
	public int Field_2;
	public int Field_3;
	public int Field_4;
	public int Field_5;
}
