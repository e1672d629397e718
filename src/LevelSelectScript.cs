/*
 * Runs a level button: at start it shows stars from the saved flag and locks the button while the
 * previous level is unbeaten; a click on an unlocked button resets the singleton, plays a sound,
 * waits for a fade screen and loads the level scene.
 */
using UnityEngine;
using System.Collections;

public class LevelSelectScript : MonoBehaviour
{
	public int	m_iLevel;
	bool		m_bActive;
	
	void Start()
	{
		m_bActive = true;
		string		strLevel;
		
		// For example, world 2 with level 5 reads IsLevelAchieved2_5; children 1 and 2 are the
		// star markers switched below.
		strLevel = "IsLevelAchieved" + MainSingleton.GetSingleton().GetCurrentWorld() + "_" + m_iLevel;
		
		// S'il est débloqué sans etoile, on enleve les deux etoiles
		if(PlayerPrefs.GetInt(strLevel) == 0 || PlayerPrefs.GetInt(strLevel) == 3)
		{			
			gameObject.transform.GetChild(1).gameObject.SetActive(false);
			gameObject.transform.GetChild(2).gameObject.SetActive(false);
		}
		// On enleve la deuxieme
		else if(PlayerPrefs.GetInt(strLevel) == 1)
		{
			gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		// On enleve la premiere
		else
		{
			gameObject.transform.GetChild(2).gameObject.SetActive(false);
		}
		// Level 1 is always open; any other level stays locked while the previous level's flag is
		// 0.
		if(m_iLevel != 1)
		{
			strLevel = "IsLevelAchieved" + MainSingleton.GetSingleton().GetCurrentWorld() + "_" + (m_iLevel - 1);
			if(PlayerPrefs.GetInt(strLevel) == 0)
			{
				gameObject.transform.GetChild(0).gameObject.SetActive(false);
				m_bActive = false;
				gameObject.GetComponent<GUITexture>().texture = (Texture)Resources.Load("ButtonLevelSelectLock");
			}
		}
	}
		
	IEnumerator LoadLevel()
	{		
		// Cleared first so that a button held across frames does not start this coroutine again.
		m_bActive = false;
		Debug.Log ("Load Level");
		MainSingleton.GetSingleton().SetCurrentLevel(m_iLevel);
		MainSingleton.GetSingleton().ReInit();
		
		int	numWorld = MainSingleton.GetSingleton().GetCurrentWorld();
		// World 0 falls back to 1 so the scene name is still built, e.g. Level1_3.
		if(numWorld == 0)
		{
			numWorld = 1;
		}

		gameObject.GetComponent<AudioSource>().Play();

		GameObject _object = (GameObject) Instantiate(Resources.Load("FadeScreenOff"));
		FadeScreen _script = _object.GetComponent<FadeScreen>();
		
		// Checks four times a second until the fade screen reports that it has finished.
		while(!_script.isFinished())
		{
			yield return new WaitForSeconds(0.25f);
		}

		Application.LoadLevel("Level" + numWorld + "_" + m_iLevel);
	}

	// Update is called once per frame
	void Update () 
	{
		// GetMouseButton is true every frame the button is held, so m_bActive is what keeps a held
		// press to one load.
		if (Input.GetMouseButton(0))
		{
			if (GetComponent<GUITexture>().HitTest(Input.mousePosition) && m_bActive)
			{
				StartCoroutine(LoadLevel());
			}
		}
	}
}
