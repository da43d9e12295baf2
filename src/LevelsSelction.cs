/*
 * A simpler level picker. On a press, it raycasts from the main camera; for colliders named Level1
 * to Level3 it stores the level number and its Level entry in MainGame, then loads the
 * Environment1 scene.
 */
using UnityEngine;

public class LevelsSelction : MonoBehaviour {


	private Ray ray;
	private RaycastHit hit;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit))
			{
				// Matching uses the collider's name rather than a tag, and all three levels load
				// the same scene.
				if(hit.collider.name == "Level1")
				{
					MainGame.Instance.Game.currenLevel = 1;
					MainGame.Instance.Level = MainGame.Instance.LevelsDictionary[MainGame.Instance.Game.currenLevel];
					Application.LoadLevel("Environment1");
				}

				if(hit.collider.name == "Level2")
				{
					MainGame.Instance.Game.currenLevel = 2;
					MainGame.Instance.Level = MainGame.Instance.LevelsDictionary[MainGame.Instance.Game.currenLevel];
					Application.LoadLevel("Environment1");
				}

				if(hit.collider.name == "Level3")
				{
					MainGame.Instance.Game.currenLevel = 3;
					MainGame.Instance.Level = MainGame.Instance.LevelsDictionary[MainGame.Instance.Game.currenLevel];
					Application.LoadLevel("Environment1");
				}
			}
		}
	}
}
