/*
 * Gives the gun a slight idle sway by nudging its local position every frame.
 */
using UnityEngine;

public class GunSway : MonoBehaviour
{
	private float idleX;
    private float idleY;

	
	#region Sway Variables
	private float swayX = .15F;
	private float swayY = .15F;
	#endregion

	#region Start and Update Functions

	void Start () {
	
	}

	void Update () 
	{
		// The step peaks at 0.15 / 4800, about 0.00003 units per frame, and follows a sine with a
		// period of about 1.93 s. It is added each frame, so the position drifts back and forth,
		// with x and y moving together.
		idleX = Mathf.Sin(Time.time * 3.25F) * swayX / 4800F;
		idleY = Mathf.Sin(Time.time * 3.25F) * swayY / 4800F;
		transform.localPosition = new Vector3(transform.localPosition.x + idleX, transform.localPosition.y + idleY, transform.localPosition.z);
	}
	#endregion
		
}
