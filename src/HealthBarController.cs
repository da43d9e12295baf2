/*
 * Shrinks a health bar along its x scale when the player is hit and fills it again when a health
 * kit is used.
 */
using UnityEngine;

public class HealthBarController : MonoBehaviour
{
	public GameObject healthBar;
	private float healthBarWidth;
	private float damageFactor; 
	
	private float initialPlayerHealth;
	private float playerHealth;

	#region Start and Update Calls
	void Start ()
	{
		initialPlayerHealth = MainGame.Instance.Player.totalHealth;
		playerHealth        = MainGame.Instance.Player.totalHealth;
	}
	
	void Update () 
	{
		
	}
	#endregion

	#region Enable Handlers
	void OnEnable ()
	{
		EventBroadcaster.HealthPackButtonClicked_Event   += HandleHealthPackButtonClicked_Event;
		EventBroadcaster.Enemy_Bullet_HitPlayerEvent += HandleEnemy_Bullet_HitPlayerEvent;
	}

	

	void OnDisable ()
	{

		EventBroadcaster.HealthPackButtonClicked_Event   -= HandleHealthPackButtonClicked_Event;
		EventBroadcaster.Enemy_Bullet_HitPlayerEvent -= HandleEnemy_Bullet_HitPlayerEvent;
	}
	#endregion

	void HandleHealthPackButtonClicked_Event ()
	{
		MainGame.Instance.Player.health = initialPlayerHealth;
		// Adds 1 minus the current x scale, which sets x back to 1 from any value.
		healthBar.transform.localScale+= new Vector3(1-healthBar.transform.localScale.x,0,0);
	}
	
	void HandleEnemy_Bullet_HitPlayerEvent ()
	{
		UpdateHealthBar();
	}

	#region Public Methods
	public void UpdateHealthBar ()
	{
		// The bar no longer shrinks once the shared health is at 0 or below.
		if(MainGame.Instance.Player.health > 0)
		{
			damageFactor = MainGame.Instance.Game.enemyDamageFactor;
			// For example, damage 10 and total health 100 give 0.1, so each hit takes a tenth off
			// the x scale and ten hits take it from 1 to 0.
			healthBarWidth = damageFactor / (playerHealth);
			healthBar.transform.localScale +=  new Vector3(-healthBarWidth ,0,0 ) ;

		}
	}
	#endregion
}
