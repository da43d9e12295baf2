/*
 * Fires the player's gun when the fire-button event arrives. Each shot is gated by a firing timer
 * and by the current gun's clip limit, and a raycast from the spawner finds what it hits. A hit on
 * anything not tagged Enemy leaves concrete dust. A hit on an enemy or civilian marks that body as
 * the target and records the hit point for the camera-follow bullet.
 */
using UnityEngine;

public class GunFireScript : MonoBehaviour {
	
	Ray                   ray;
	RaycastHit            hit;
	public GameObject     spawner;
	public GameObject     concreteDustParticle;
	public GameObject     prefab_timer;

	
	private Timer         firingTimer;
	private GameObject    cartridgePosition;
	public GameObject	  pistolCatrigePrefab;
	private bool          enableCameraView;
	
	/// <summary>
	/// Last hit point on an enemy or civilian; GunFiringHandler reads it from the GameController
	/// object to aim the follow bullet.
	/// </summary>
	[HideInInspector]
	public Vector3        enemyBulletHitPosition;
	[HideInInspector]
	public bool           isEnemy;
	
	#region Start and Update Functions
	void Start () {
		// The gun's Speed is used as the timer duration, so it sets the spacing between shots;
		// HandleSwapGun_Event resets it for a new gun.
		firingTimer= CreateTimer(MainGame.Instance.CurrentGun.Speed);
		firingTimer.SetTimeDuration(MainGame.Instance.CurrentGun.Speed);
		firingTimer.StartTimer();
	}

	void Awake () {
		cartridgePosition = GameObject.Find("CatridgePosition");
	}
	#endregion
	void OnEnable ()
	{
		EventBroadcaster.Fire_Button_Click_Event +=   HandleFire_Button_Click_Event;
		EventBroadcaster.SwapGun_Event           +=   HandleSwapGun_Event;
	}

	void OnDisable()
	{
		EventBroadcaster.Fire_Button_Click_Event -= HandleFire_Button_Click_Event;
		EventBroadcaster.SwapGun_Event           -= HandleSwapGun_Event;

	}

	void HandleSwapGun_Event ()
	{
		firingTimer.SetTimeDuration(MainGame.Instance.CurrentGun.Speed);
	}

	void HandleFire_Button_Click_Event () {

		// A shot goes ahead only when the timer's Toggle returns true and fewer than ClipSize
		// bullets have been fired; with ClipSize 6, the seventh press does nothing until a reload.
		if(firingTimer.Toggle())
		{
			if(MainGame.Instance.CurrentGun.NumberOfBulletsFired < MainGame.Instance.CurrentGun.ClipSize) 
			{
			
				if(Physics.Raycast(spawner.transform.position, spawner.transform.TransformDirection(Vector3.forward), out hit))
				{
					// Dust checks the collider's own tag, while the checks below use the root's
					// tag, so an enemy's child collider that is not itself tagged Enemy still gets
					// dust.
					if(hit.collider.transform.tag != "Enemy"){
						Instantiate(concreteDustParticle , hit.point , Quaternion.Euler(new Vector3(-90 , 0 , 0)));
					}

					if(hit.collider.transform.root.tag == "Enemy" || hit.collider.transform.root.tag == "Civilian")
					{
						enableCameraView = true;
						
						enemyBulletHitPosition = hit.point;
						GameObject enemy = hit.collider.transform.root.gameObject;
						// KinematicBodiesHandler uses this flag so that, of all bodies listening
						// for kill events, only the one shot releases its rigidbodies.
						enemy.GetComponent<KinematicBodiesHandler>().isTarget = true;
						enemy.GetComponent<RagdollHandler>().isTarget = true;
						if(hit.collider.transform.root.tag == "Enemy")
							isEnemy = true;
					}
					// A shell casing is spawned for any raycast hit, but not when the ray hits
					// nothing.
					Instantiate(pistolCatrigePrefab, cartridgePosition.transform.position , transform.rotation);
				} 
				// A hit on an enemy or civilian also raises CameraFollowShot; every shot raises
				// FiringEvent, so the ammo count in GameController goes up for it.
				if(enableCameraView)
				{
					enableCameraView = false;
					GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().CameraFollowShot();
				}
				GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().FiringEvent();
			}
		}
		
	}

	void Update () {

		Debug.DrawRay(spawner.transform.position, transform.TransformDirection(Vector3.forward) * 4, Color.red);
		if(Physics.Raycast(spawner.transform.position, spawner.transform.TransformDirection(Vector3.forward), out hit))
		{
	
		}
	}


	#region Timer Setup
	Timer CreateTimer ( float delay )
	{
		// Each timer is a new instance of the timer prefab, placed at the origin.
		GameObject timerGo = (GameObject) GameObject.Instantiate( prefab_timer, Vector3.zero, Quaternion.identity ); 
		
		Timer timer = timerGo.GetComponent<Timer>();

		timer.SetTimeDuration(delay);
		
		return timer;
	}
	#endregion
}
