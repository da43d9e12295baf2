using UnityEngine;

public class PopupAnimationScript : MonoBehaviour {

	public GameObject container;
	public GameObject text;
	public float containerPosVal = 7.3f;
	public float textPosVal = 5.5f;
	public float speed = 12f;

	public TextMesh coinsText;

	// Use this for initialization
	void Start () {
		//container lerp
		iTween.MoveTo(container,iTween.Hash("x", container.transform.position.x - containerPosVal,"speed" , speed, "ignoretimescale", true));

		//text animation
		iTween.MoveTo(text,iTween.Hash("x",text.transform.position.x + textPosVal,"speed" , speed, "ignoretimescale", true));
	}
	
	// Update is called once per frame
	void Update () {
		// Reread each frame so coin changes show at once. GetFloat gives 0 when the key is absent.
		if(coinsText!= null)
		coinsText.text = PlayerPrefs.GetFloat(Constants.PLAYER_PREF_COINS).ToString();
	}
}
