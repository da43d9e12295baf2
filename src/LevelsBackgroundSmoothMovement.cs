using UnityEngine;

public class LevelsBackgroundSmoothMovement : MonoBehaviour {

	float x,y;				//swipe input variables
	float xSmooth,ySmooth;	//stores the smoothed value for each axis
	float xVelocity,yVelocity;	//velocity is used to store the current speed value for the SmoothDamp function
	
	public float speed_editor=0.5f;		//the maximum speed we can move the camera at
	public float speed=0.5f;		//the maximum speed we can move the camera at

	public float smoothTime=0.3f; //the amount of time it takes for the camera to smoothly up to full speed
	// Use this for initialization
	void Start () {
		// SmoothDamp uses Time.deltaTime by default, so a time scale left at 0 by an earlier scene
		// would freeze the smoothing.
		Time.timeScale=1;
	}
	
	// Update is called once per frame
	void Update () {

		// While paused, neither swipes nor smoothing run, so the background holds its place.
		if(!MainGame.Instance.Game.isGamePaused)
		{
			if(Input.touchCount > 0)
			{
				Touch touch = Input.GetTouch(0);
				
				x += touch.deltaPosition.x;		//accumulate how much we are moving along the X axis
				
				y += touch.deltaPosition.y;		//accumulate how much we are moving along the Y axis
				
				//we clamp our values to limit how far the camera can move
				//our clamp function takes the value we are applying it to as well as the minimum and max allowed values
				x = Mathf.Clamp(x,-100,20);
				// Clamping the target before smoothing keeps the smoothed value in range too. With
				// speed 0.5, x in -100..20 places the background between -50 and 10.
				y = Mathf.Clamp(y,-50,50);
			}
			
			//smooth our values using SmoothDamp()a Unity function for smooth movement
			xSmooth=Mathf.SmoothDamp(xSmooth,x,ref xVelocity,smoothTime); //as we move left or right the xSmooth value will accerate to the value of x
			ySmooth=Mathf.SmoothDamp(ySmooth,y,ref yVelocity,smoothTime); //as we move up or down the ySmooth value will accerate to the value of y

			transform.position =new Vector3(xSmooth*speed,this.transform.position.y,this.transform.position.z);

		}
		
	}
}
