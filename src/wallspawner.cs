/*
 * Places four copies of wall around the view. Start turns the midpoints of the right, left, top
 * and bottom viewport edges, taken at depth height, into world points and instantiates a wall at
 * each. Side walls keep no rotation, while top and bottom walls turn 90 degrees about y.
 */
using UnityEngine;

[System.Serializable]
public class wallspawner : MonoBehaviour
{
	public Transform wall;
	/// <summary>
	/// Distance in world units from the main camera at which the edge points are taken; it defaults
	/// to 27.
	/// </summary>
	public int height;
	public wallspawner ()
	{
		this.height = 27;
	}
	public virtual void  Start ()
	{
		Vector3 CameraRight = Camera.main.ViewportToWorldPoint (new Vector3 (1, 0.5f, this.height));
		Vector3 CameraLeft = Camera.main.ViewportToWorldPoint (new Vector3 (0, 0.5f, this.height));
		Vector3 CameraUp = Camera.main.ViewportToWorldPoint (new Vector3 (0.5f, 1, this.height));
		Vector3 CameraDown = Camera.main.ViewportToWorldPoint (new Vector3 (0.5f, 0, this.height));
		Quaternion rot = Quaternion.Euler (0, 0, 0);
		Quaternion rotSideways = Quaternion.Euler (0, 90, 0);
		int wallIndex = 0;
		while (wallIndex < 4) {
			if (wallIndex == 0) {
				Object.Instantiate (this.wall, CameraRight, rot);
			} else if (wallIndex == 1) {
				Object.Instantiate (this.wall, CameraLeft, rot);
			} else if (wallIndex == 2) {
				Object.Instantiate (this.wall, CameraUp, rotSideways);
			} else if (wallIndex == 3) {
				Object.Instantiate (this.wall, CameraDown, rotSideways);
			}
			wallIndex++;
		}
	}
	public virtual void  Main ()
	{
	}

}
