/*
 * Drives an animator's Block flag, either flipping it or forcing it to true.
 */
using UnityEngine;

public class Door_Unblock : MonoBehaviour
{

	public Animator Anim;
	private int num;
	public bool OthSound;
	/// <summary>
	/// The num counter records the last state set: 0 sets Block true and 1 sets it false. Any other
	/// value, reached after repeated Open calls, leaves the animator unchanged.
	/// </summary>
	public void Unblocking()
	{

		if (num == 0)
		{
			Anim.SetBool("Block", true);
			num = 1;
		}

		else if (num == 1)
		{
			Anim.SetBool("Block", false);
			num = 0;
		}
	}

	public void Open()
	{
		Anim.SetBool("Block",true);
		num++;

	}
}
