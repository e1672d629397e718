/*
 * Tints the main camera's background by the current world once, at start, but only while a level
 * is selected.
 */
using UnityEngine;

public class BgAnim : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		Debug.Log("First BG Load");
		// A current level of 0, as set on returning to level select, keeps the scene's own colour;
		// worlds other than 1 to 4 keep it too.
		if (MainSingleton.GetSingleton().GetCurrentLevel() == 0) return;
		switch (MainSingleton.GetSingleton().GetCurrentWorld())
		{	//1
			case 1:
				Camera.main.backgroundColor = new Color(0.32156864f,0.61176471f,0.019607844f,1);
				break;
			//2
			case 2:
				Camera.main.backgroundColor = new Color(0.89411765f,0.827451f,0.19215687f,1);
				break;
			//3
			case 3:
				Camera.main.backgroundColor = new Color(0.8862745f,0.5019608f,0,1);
				break;
			//4
			case 4:
				Camera.main.backgroundColor = new Color(0.67058825f,0.07450981f,0.07450981f,1);
				break;
		}
	}
}
