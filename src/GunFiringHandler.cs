/*
 * Plays the visible side of shooting. On each Firing event it plays the fire animation briefly and
 * spawns a muzzle flash and a bullet at the muzzle. On a CameraFollowShot event it spawns a follow
 * bullet aimed at the hit point GunFireScript recorded. A reload click plays the same clip
 * starting one second in.
 */
using UnityEngine;
using System.Collections;

public class GunFiringHandler : MonoBehaviour {

	public Transform       muzzlePosition;
	public GameObject      bulletPrefab;
	public GameObject      cameraFollowBulletPrefab;
	public GameObject      muzzle;


	public float           firingAnimSpeed = 1;
	public float           reloadingAnimSpeed = 1;

	#region Start and Update Functions
	void Start () {
		
	}
	#endregion
	
	void OnEnable ()
	{
		EventBroadcaster.Firing_Event                  += HandleFiring_Event;
		EventBroadcaster.CameraFollowShot_Event        += HandleCameraFollowShot_Event;
		EventBroadcaster.Reload_ButtonClickedEvent     += HandleReload_ButtonClickedEvent;
	}

	void OnDisable(){
		EventBroadcaster.Firing_Event                  -= HandleFiring_Event;
		EventBroadcaster.CameraFollowShot_Event        -= HandleCameraFollowShot_Event;
		EventBroadcaster.Reload_ButtonClickedEvent     -= HandleReload_ButtonClickedEvent;
	}

	void HandleReload_ButtonClickedEvent ()
	{
		// The shared clip starts one second in rather than from its beginning.
		animation["Take 001"].time = 1;
		this.gameObject.animation.Play("Take 001");
	}
	
	IEnumerator PlayGunShotAnimation () {
		this.gameObject.animation.Play("Take 001");
		yield return new WaitForSeconds(0.5f);
		// Stopping after 0.5 s cuts the clip short, so only its opening plays for each shot.
		this.gameObject.animation.Stop();
	}
	void HandleCameraFollowShot_Event ()
	{
		GameObject bullet = Instantiate(cameraFollowBulletPrefab , muzzlePosition.position , muzzlePosition.rotation) as GameObject;
		// Parented to the muzzle, so the bullet moves with the gun.
		bullet.transform.parent = muzzlePosition;
		bullet.transform.position = muzzlePosition.position;
		// Gets a fixed world rotation, unlike the normal bullet, which takes the muzzle's
		// rotation.
		bullet.transform.rotation = Quaternion.Euler(0 ,90 , 0);
		GameObject gameController = GameObject.Find("GameController");
		// GunFireScript must sit on the object named GameController; its hit point was set during
		// the same fire press, before CameraFollowShot was raised.
		bullet.GetComponent<BulletFollowHandler>().targetPosition = gameController.GetComponent<GunFireScript>().enemyBulletHitPosition;
	}

	 void HandleFiring_Event () {

			StartCoroutine(PlayGunShotAnimation());

			Instantiate(muzzle , muzzlePosition.position , muzzlePosition.rotation);

			GameObject bullet = Instantiate(bulletPrefab , muzzlePosition.position , muzzlePosition.rotation) as GameObject;
			bullet.transform.parent = muzzlePosition;
			bullet.transform.position = muzzlePosition.position;
			bullet.transform.rotation = muzzlePosition.rotation;
	}

	#region Update Function
	void Update () {
	

	}
	#endregion
}
