/*
 * Spawns a staggered series of blast prefabs when the air-strike button event fires, one at each
 * Transform under a container object.
 */
using UnityEngine;
using System.Collections;

public class AirStrikeScript : MonoBehaviour {

	public TextMesh airstrikeCount;
	public GameObject blast_prefab;
	public GameObject airStrikePositionsGameObject;
	Transform[] positions;

	// Use this for initialization
	void Start () {
	}

	void Awake(){
		// GetComponentsInChildren also returns the container's own Transform, so the container
		// gets a blast too; Awake runs before OnEnable, so the array is filled before any click
		// can arrive.
		positions = airStrikePositionsGameObject.GetComponentsInChildren<Transform>();
	}

	void OnEnable(){
		EventBroadcaster.AirStrikeButtonClicked_Event += HandleAirStrikeButtonClicked_Event;		
	}

	void OnDisable(){
		EventBroadcaster.AirStrikeButtonClicked_Event -= HandleAirStrikeButtonClicked_Event;				
	}

	void HandleAirStrikeButtonClicked_Event ()
	{
		StartCoroutine (DoAirStrike ());
	}

	/// <summary>
	/// Waits 0.1 s before each blast, so with four positions the last one appears after 0.4 s; a
	/// second click starts another coroutine that runs alongside the first.
	/// </summary>
	IEnumerator DoAirStrike(){
		for (int i  = 0; i < positions.Length; i++) {
			yield return new WaitForSeconds(0.1f);
			Instantiate(blast_prefab,positions[i].position,positions[i].rotation);
		}
	}
}
