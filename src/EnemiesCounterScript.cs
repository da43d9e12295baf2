/*
 * Counts enemy-kill events and shows the count against the current level's enemy total.
 */
using UnityEngine;

public class EnemiesCounterScript : MonoBehaviour {

	public TextMesh enemyCounterText;
	int enemiesKilled;

	// Use this for initialization
	void Start () {
	}

	void OnEnable(){
		EventBroadcaster.Enemy_killed_Event += HandleEnemy_killed_Event;
	}

	void OnDisable(){
		EventBroadcaster.Enemy_killed_Event -= HandleEnemy_killed_Event;
	}

	void HandleEnemy_killed_Event ()
	{
		enemiesKilled ++;
	}
	
	// Update is called once per frame
	void Update () {
		// For example, 3 kills on level 1 shows "3/5"; the count starts at 0 for each instance and
		// is not reset here.
		enemyCounterText.text = enemiesKilled.ToString() + "/" +MainGame.Instance.Level.NumberOfEnemies;
	}
}
