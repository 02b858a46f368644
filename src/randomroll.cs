/*
 * Spins its object one degree about each axis every frame, however long the frame.
 */
using UnityEngine;

[System.Serializable]
public class randomroll : MonoBehaviour
{
	private int x;
	private int y;
	private int z;
	public randomroll ()
	{
		x = 1;
		y = 1;
		z = 1;
	}
	public virtual void  Update ()
	{
		transform.Rotate (x, y, z);
	}
	public virtual void  Main ()
	{
	}

}
