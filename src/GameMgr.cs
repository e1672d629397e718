/*
 * Runs one level's flow. Start spawns the navigation buttons and the timer display. Update
 * raycasts each tap or click to a clickable object and polls the shared singleton for a win or a
 * loss. A win pauses the timer, fades the screen, shows a gold or silver star by the timer's
 * verdict and unlocks the next button. A loss fades out, resets the singleton and reloads the same
 * scene. Two static counters outlive these reloads: one paces interstitial ads and the other
 * counts losses since the last win.
 */
using UnityEngine;
using System.Collections;

public class GameMgr : MonoBehaviour {
	
	bool m_bHasWin;
	bool m_bHasLose;
	
	GameObject mTimeDisplay;
	GameObject mNextButton;
	
	/// <summary>
	/// Cycles 1, 2, 0 across level loads with ads on, and ads act only at 0, so the first two loads
	/// skip and the third requests or shows an interstitial.
	/// </summary>
	static int NbReload = 1;
	void Awake() {
	}
	void Start () {
		Instantiate(Resources.Load("BackButton"));
		Instantiate(Resources.Load("RetryButton"));
		mNextButton = (GameObject)Instantiate(Resources.Load("NextButton"));
		mTimeDisplay = (GameObject)Instantiate(Resources.Load("TimeDisplay"));
		m_bHasWin = false;
		m_bHasLose = false;
		if( PlayerPrefs.GetInt("NoAds") == 0) {
			IniterstitialInitialization();
		}
	}
	void IniterstitialInitialization() {
		if( NbReload == 0) {
			
			// When no interstitial is ready, this load only requests one, and it can be shown at a
			// later 0 turn that finds it ready.
			if( !Prime31.AdMob.isInterstitalReady()) {
				Prime31.AdMob.requestInterstital("YOUR_ADMOB_INTERSTITIAL_ID_1", "YOUR_ADMOB_INTERSTITIAL_ID_2");
			} else {
				Prime31.AdMob.displayInterstital();
			}
		}
		NbReload =(NbReload+1)%3;
		
	}
	
	IEnumerator WinningScreen() {
		// A win resets the loss streak that LosingScreen counts.
		mNbLosed = 0;
		GameObject obj = (GameObject)Instantiate(Resources.Load("FadeScreenOff"));
		FadeScreen script = obj.GetComponent<FadeScreen>();
		script.m_AlphaGoal = 0.25f;
		script.m_Speed = 0.2f;
		obj.transform.position = new Vector3(0.5f,0.5f,0.2f);
		yield return new WaitForSeconds(2f);
		GameObject _obj ;
		if( isGold() ) {
			_obj = (GameObject)Instantiate(Resources.Load("GoldStar"));
		} else {
			_obj = (GameObject)Instantiate(Resources.Load("SilverStar"));
		}
		_obj.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(3.5f);
		
		
		// Runs only after both waits, about 5.5 seconds after the win is detected.
		mNextButton.GetComponent<NextButtonMgr>().SetUnlock();
	}
	public float GetCurrentTime() {
		// Expects the TimeDisplay component on the first child of the spawned TimeDisplay object,
		// and isGold relies on the same layout.
		TimeDisplay  _time = mTimeDisplay.transform.GetChild(0).GetComponent<TimeDisplay>();
		return _time.GetTime();
	}
	public bool isGold() {
		TimeDisplay  _time = mTimeDisplay.transform.GetChild(0).GetComponent<TimeDisplay>();
		return _time.isGold();
	}
	static int mNbLosed;
	IEnumerator LosingScreen() {
		mNbLosed++;
		// From the 21st loss without a win onward, every loss reports the achievement again.
		if( mNbLosed > 20) {
			GameCenterELTANIX.ReportAchievement("king_loser",100.0f);
		}
		yield return new WaitForSeconds(1f);
		GameObject _object = (GameObject)Instantiate(Resources.Load("FadeScreenOff"));
		FadeScreen _script = _object.GetComponent<FadeScreen>();
		// Polls every 0.2 seconds, so the reload waits until the fade has finished.
		while(!_script.isFinished()) {
			yield return new WaitForSeconds(0.2f);
		}
		MainSingleton.GetSingleton().ReInit();
		Application.LoadLevel (Application.loadedLevelName);
	}
	
	void Update () {
		// Handheld devices read every touch, while other devices react only to a left-button press
		// this frame.
		if(SystemInfo.deviceType == DeviceType.Handheld)
		{
			iPhoneCheckInput();
		}else if( Input.GetMouseButtonDown(0) ) {
			MouseCheckInput();
		}
		// The flags start each result's coroutine only once per scene load, even if the singleton
		// reports it again on later frames.
		if(!m_bHasWin) {
			if( MainSingleton.GetSingleton().HasWin(this) ) {
				m_bHasWin = true;
				
				TimeDisplay  _time = mTimeDisplay.transform.GetChild(0).GetComponent<TimeDisplay>();
				// The timer is paused before WinningScreen starts, and that coroutine reads isGold
				// two seconds later.
				_time.SetPause(true);
				StartCoroutine(WinningScreen());
			}
		}
		if( !m_bHasLose) {
			if( MainSingleton.GetSingleton().HasLose() ) {
				m_bHasLose = true;
				StartCoroutine(LosingScreen());
			}
		}
	}
	void iPhoneCheckInput() {
		for (int i = 0; i < Input.touchCount; i++) {
		    // Only touches that begin this frame count, so a held finger triggers once.
		    if (Input.GetTouch(i).phase.Equals(TouchPhase.Began)) {
				RayCheck(Input.GetTouch(i).position);
			}
		}
	}
	void RayCheck(Vector3 pos)
	{
		
		RaycastHit hit = new RaycastHit();
		
		Ray ray = Camera.main.ScreenPointToRay( pos );
		// Check if that ray sweep an object; store information abouts it into "hit" 
		if ( Physics.Raycast(ray, out hit) ) 
			{
				// Only the hit object and its direct parent are searched for a ClicBehaviour, and
				// higher ancestors are ignored.
				ClicBehaviour cBehave = hit.transform.gameObject.GetComponent<ClicBehaviour>();
				if( cBehave == null) {
					Debug.Log("Objet non clicable");
					if(hit.transform.gameObject.transform.parent != null)
					{
						cBehave = hit.transform.gameObject.transform.parent.GetComponent<ClicBehaviour>();
						if( cBehave == null ) {
							
							Debug.Log("Parent non clicable");
						} else {
							Debug.Log("Parent clicable");
							cBehave.onFingerDown();
						}
					}
				} else {
					cBehave.onFingerDown();
				}
			}
	}
	void MouseCheckInput()
	{
		
		RayCheck(Input.mousePosition);
       
	}

}
