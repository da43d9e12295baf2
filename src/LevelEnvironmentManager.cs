/*
 * Activates the one environment object that matches the current level's environment type. The
 * others are left as they are, and an unmatched type activates none.
 */
using UnityEngine;

public class LevelEnvironmentManager : MonoBehaviour {

	public GameObject enviroment1;
	public GameObject enviroment2;
	public GameObject enviroment3;
	#region Start and Update Functions
	void Start () {
		if(MainGame.Instance.Level.EnviromentType == LevelEnvironment.Environment1)
		{
			enviroment1.SetActive(true);
		}	
		else if(MainGame.Instance.Level.EnviromentType == LevelEnvironment.Environment2)
		{
			enviroment2.SetActive(true);
		}
		else if(MainGame.Instance.Level.EnviromentType == LevelEnvironment.Environment3)
		{
			enviroment3.SetActive(true);
		}
	}
	#endregion
	#region Update Functions
	void Update () {
	
	}
	#endregion
}
