/*
 * Runs the level-select screen. It hides a lock icon for each unlocked level, shows an intro panel
 * when a level object is pressed, and loads that level when the button is released over Next.
 * Update checks Escape, then release, then press, so only one branch runs per frame. A press
 * records the choice in selectedlevel through ShowIntro, and a release over Next passes it to
 * LoadLevel. The unlock count is read once, in Start.
 */
using UnityEngine;
using System.Collections;

public class LevelsScript : MonoBehaviour {

	public GameObject[] levelLockIcons;

	public GameObject loading;
	private Ray ray;
	private RaycastHit hit;
	private int levelsUnlocked;

	public GameObject intro1bg;
	public GameObject intro2bg;
	public GameObject intro3bg;
	public TextMesh introText;
	private int selectedlevel;
	public GameObject nextButton;


	// Use this for initialization
	void Start () 
	{
		// GetInt returns 0 when the key was never saved, which leaves every lock icon shown and
		// every level locked.
		levelsUnlocked = PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED);
		
		// Icons are indexed from 0, so level n's icon is at n-1; with 3 unlocked, indices 0, 1 and
		// 2 are hidden. levelLockIcons needs at least levelsUnlocked entries.
		for(int i = 0 ; i < levelsUnlocked ; i++)
		{
			levelLockIcons[i].SetActive(false);
		}
	}

	void Update () 
	{
		//if back button is pressed
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// A tap's press and release arrive on different frames, so the press branch runs first
			// and the release branch on a later frame.
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit))
			{
				if(hit.collider.transform.tag == "NextButton")
				{
					LoadLevel(selectedlevel);
				}
			}
		}
		else if(Input.GetMouseButtonDown(0))
		{
			//clear text initially
			introText.text = string.Empty;

			//ray casted to detect clicks on buttons
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Levels are matched by exact collider object name. Any other hit, such as the Next
			// button itself, only leaves the intro text cleared.
			if(Physics.Raycast(ray,out hit))
			{
				//either home button is pressed
				if(hit.collider.transform.tag == "HomeButton")
				{
					Application.LoadLevel("MainMenu");

				}


				//or one of the levels is pressed
				if(hit.collider.transform.name == "Level1")
				{
					ShowIntro(1);
				}
				else if(hit.collider.transform.name == "Level2")
				{
					ShowIntro(2);
				}
				else if(hit.collider.transform.name == "Level3")
				{
					ShowIntro(3);
				}
				else if(hit.collider.transform.name == "Level4")
				{
					ShowIntro(4);
				}
				else if(hit.collider.transform.name == "Level5")
				{
					ShowIntro(5);
				}
				else if(hit.collider.transform.name == "Level6")
				{
					ShowIntro(6);
				}
				else if(hit.collider.transform.name == "Level7")
				{
					ShowIntro(7);
				}
				else if(hit.collider.transform.name == "Level8")
				{
					ShowIntro(8);
				}
				else if(hit.collider.transform.name == "Level9")
				{
					ShowIntro(9);
				}
				else if(hit.collider.transform.name == "Level10")
				{
					ShowIntro(10);
				}
				

			}

			else  //else touch on empty space and reset everything
			{
				// A press that hits no collider hides the backgrounds, text and Next button. It
				// also sets selectedlevel to 0, so the next tap on any level counts as a new
				// choice and types its text again.
				intro1bg.SetActive(false);
				intro2bg.SetActive(false);
				intro3bg.SetActive(false);
				introText.text = string.Empty;
				introText.gameObject.SetActive(false);
				nextButton.SetActive(false);
				selectedlevel = 0;
			}
		}

	}
	
	void ShowIntro(int levelNumber)
	{
		// All backgrounds are hidden first so that only the one matching the chosen level's
		// environment ends up shown.
		intro1bg.SetActive(false);
		intro2bg.SetActive(false);
		intro3bg.SetActive(false);
		// Stops the text still being typed, so two texts never mix.
		StopAllCoroutines();

		//check if its the same level again, if not then display with animation
		if(selectedlevel != levelNumber && levelNumber <= levelsUnlocked)
		{
			introText.text = string.Empty;
			StartCoroutine(TypeText(MainGame.Instance.LevelsDictionary[levelNumber].TargetText));
		}
		else if(levelNumber <= levelsUnlocked)
		{
			// The tap cleared the text, so the same level's text is shown again at once.
			introText.text = MainGame.Instance.LevelsDictionary[levelNumber].TargetText;
		}

		// selectedlevel is stored even for a locked level. Nothing is shown for it, and
		// LoadLevel's own unlock check then ignores that number.
		selectedlevel = levelNumber;

		if(levelNumber <= levelsUnlocked)
		{
			GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().PopupEvent();
			introText.gameObject.SetActive(true);
			nextButton.SetActive(true);



			//intro1bg
			if(MainGame.Instance.LevelsDictionary[levelNumber].EnviromentType == LevelEnvironment.Environment1)
			{
				intro1bg.SetActive(true);
			}

			//intro2bg
			if(MainGame.Instance.LevelsDictionary[levelNumber].EnviromentType == LevelEnvironment.Environment2)
			{
				intro2bg.SetActive(true);
			}

			//intro3bg
			if(MainGame.Instance.LevelsDictionary[levelNumber].EnviromentType == LevelEnvironment.Environment3)
			{
				intro3bg.SetActive(true);
			}
		}
	}


	
	/// <summary>
	/// Appends one character every 0.02 seconds, so a 100-character text takes about 2 seconds.
	/// WaitForSeconds follows Time.timeScale.
	/// </summary>
	IEnumerator TypeText(string text) 
	{
		introText.text = string.Empty;
		foreach(char letter in text.ToCharArray()) 
		{
			introText.text += letter;
			yield return new WaitForSeconds(0.02f);
		}
	}




	void LoadLevel(int levelNumber)
	{
		if(levelNumber <= levelsUnlocked)
		{
			// The level is stored before the scene loads so the next scene can read it. Levels
			// cycle through three scenes: 1, 4, 7 go to Scene1; 2, 5, 8 to Scene2; 3, 6, 9 and 10
			// to Scene3. Other numbers show loading but load nothing.
			MainGame.Instance.Game.currenLevel = levelNumber;
			MainGame.Instance.Level = MainGame.Instance.LevelsDictionary[levelNumber];
			loading.SetActive(true);
			
			//loadmap1
			if(MainGame.Instance.Game.currenLevel == 1 || MainGame.Instance.Game.currenLevel == 4 || MainGame.Instance.Game.currenLevel == 7)
			{
				Application.LoadLevel("Scene1");
			}
			
			//loadmap2
			if(MainGame.Instance.Game.currenLevel == 2 || MainGame.Instance.Game.currenLevel == 5 || MainGame.Instance.Game.currenLevel == 8)
			{
				Application.LoadLevel("Scene2");
			}
			
			//loadmap3
			if(MainGame.Instance.Game.currenLevel == 3 || MainGame.Instance.Game.currenLevel == 6 || MainGame.Instance.Game.currenLevel == 9 || MainGame.Instance.Game.currenLevel == 10)
			{
				Application.LoadLevel("Scene3");
			}
		}
	}
}
