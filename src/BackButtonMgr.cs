using UnityEngine;

public class BackButtonMgr : MonoBehaviour 
{	
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// GetKey is true every frame Escape is held, so this can repeat until the scene changes.
		if (Input.GetKey(KeyCode.Escape))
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
