/*
 * Static helpers that map coordinates laid out for a 960x640 reference screen onto the real screen
 * size and aspect ratio, plus back-key and network checks.
 */
using UnityEngine;

public class Utils {

	public static float getX(float valX){
		// Scales by the share of the reference width; valX 480 on a 1920-wide screen is 50
		// percent, giving 960.
		float perc = ((valX / 960f) * 100);
		float resX = (perc / 100) * Screen.width;
		return resX;
	}

	public static float getY(float valY){
		float perc = ((valY / 640f) * 100);
		float resY = (perc / 100) * Screen.height;
		return resY;
	}


	/// <summary>
	/// An instance method, so it needs a Utils object; it is true only on the frame Escape goes
	/// down, which is also the Android back key.
	/// </summary>
	public bool isBackKeyPressed(){
		return Input.GetKeyDown(KeyCode.Escape);
	}

	public static float percX(float valX){
		
		float perc = ((valX / 960) * 100);
		float resX = (perc / 100) * Screen.width;
		return resX;
	}
	
	public static float percY(float valY){
		
		float perc = ((valY / 640) * 100);
		float resY = (perc / 100) * Screen.height;
		return resY;
	}

	public static Vector3 getVector3(Vector3 vect)
	{
		// Multiplies x by the real aspect ratio over the 960:640 reference; on a 1920x1080 screen
		// x grows by about 1.19, and on 960x640 it is unchanged.
		vect.x = (vect.x * 640 / 960) * Screen.width/Screen.height;
		return vect;
	}
	
	public static void makeMultiresObject(Transform obj)
	{
		float x = obj.localScale.x ; 
		float newX = x * 640 / 960 * (float)Screen.width/Screen.height;
		// Scale x and position x get the same factor, so calling this twice on one object applies
		// the factor twice.
		obj.localScale = new Vector3(newX , obj.localScale.y , obj.localScale.z);
		
		float posX = obj.localPosition.x *640/960*(float)Screen.width/Screen.height;
		obj.localPosition = new Vector3(posX , obj.localPosition.y , obj.localPosition.z);
	}

	public static float getMultiObjectX(Transform obj){
		
		float x = obj.localScale.x ; 
		float newX = x * 640 / 960 * (float)Screen.width/Screen.height;		return newX;
	}

	public static float getMultiObjectY(Transform obj){
		float y = obj.localScale.y ;
		// Multiplies y by 1.5 times the aspect ratio; on a 960x640 screen that is 2.25.
		float newY = y * 960 / 640 * (float)Screen.width/Screen.height;
		return newY;
	}

	public static float getMultiObjPosX(float x){
		float posX = x *640/960*(float)Screen.width/Screen.height;
		return posX;
	}

	public static bool isInternetConnected(){
		// True for local-area or carrier-data reachability, and false when the network is not
		// reachable.
		return (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork
				|| Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork);
	}
}
