using UnityEngine;

public class BackButtonMgr : MonoBehaviour 
{	
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// GetKeyDown is true only on the frame Escape goes down, so a held key goes back once.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnMouseUp();
		}
	}
	
	void OnMouseUp()
	{
		// From level select it goes back to world select; from anywhere else it goes to level
		// select.
		if(Application.loadedLevelName == "LevelSelect")
		{
			MainSingleton.GetSingleton().SetCurrentWorld(0);
			Application.LoadLevel("WorldSelect");
		}
		else
		{
			MainSingleton.GetSingleton().SetCurrentLevel(0);
			Application.LoadLevel("LevelSelect");
		}
	}
}
