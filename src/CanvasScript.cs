using UnityEngine;

/// <summary>
/// Holds no state and no behaviour. Both Unity callbacks are empty.
/// </summary>
public class CanvasScript : MonoBehaviour {


	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
