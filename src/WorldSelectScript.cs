/*
 * Runs a world button: it locks the button unless the previous world is achieved, shows stars from
 * the world's saved flag, and on a click of an unlocked button stores the world, plays a sound and
 * loads level select half a second later.
 */
using UnityEngine;
using System.Collections;

public class WorldSelectScript : MonoBehaviour
{
	public int m_iWorld;
	bool m_bActive;
	
	// Use this for initialization
	void Start()
	{
		m_bActive = true;
		string		strLevel;
		
		// This key is read only for worlds after 1; e.g. world 3 reads IsWorldAchieved2.
		strLevel = "IsWorldAchieved" + (m_iWorld - 1);
		if(m_iWorld != 1)
		{
			if(PlayerPrefs.GetInt(strLevel) == 0)
			{
				m_bActive = false;
				gameObject.GetComponent<GUITexture>().texture = (Texture)Resources.Load("ButtonLevelSelectLock");
				// A locked world hides child 2; children 0 and 1 are the star markers set below.
				gameObject.transform.GetChild(2).gameObject.SetActive(false);
			}
		}
		// Only saved values 0 to 3 change the stars; any other value leaves both markers shown.
		strLevel = "IsWorldAchieved" + m_iWorld;
		
		// S'il est débloqué sans etoile, on enleve les deux etoiles
		if(PlayerPrefs.GetInt(strLevel) == 0 || PlayerPrefs.GetInt(strLevel) == 3)
		{			
			gameObject.transform.GetChild(0).gameObject.SetActive(false);
			gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
		// On enleve la deuxieme
		else if(PlayerPrefs.GetInt(strLevel) == 1)
		{
			gameObject.transform.GetChild(0).gameObject.SetActive(false);
		}
		// On enleve la premiere
		else if(PlayerPrefs.GetInt(strLevel) == 2)
		{
			gameObject.transform.GetChild(1).gameObject.SetActive(false);
		}
	}
	
	IEnumerator LoadLevelSelect()
	{
		// Cleared so that a held press starts only one load during the half-second wait.
		m_bActive = false;
		MainSingleton.GetSingleton().SetCurrentWorld(m_iWorld);
		
		gameObject.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("LevelSelect");
	}
	
	void Update()
	{
		if (Input.GetMouseButton(0))
		{
			if (GetComponent<GUITexture>().HitTest(Input.mousePosition) && m_bActive)
			{
				StartCoroutine(LoadLevelSelect());
			}
		}
		// On this screen Escape quits the app, where BackButtonMgr instead loads a select scene.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
