using UnityEngine;

public class RetryButtonMgr : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUp() {
		Debug.Log("Clic");
		
		// Counts are reset and the retry count is raised before the same scene reloads.
		MainSingleton.GetSingleton().ReInit();

		Application.LoadLevel(Application.loadedLevelName);
	}
}
