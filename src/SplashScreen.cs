/*
 * Runs the splash sequence. Start opens an analytics session and spawns the fade-in object, and
 * Update waits until that object is gone. FadeMgr then waits 6 seconds, spawns the fade-out and
 * loads WorldSelect once it finishes.
 */
using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour {

	private GameObject fadeObject;
	/// <summary>
	/// Makes Update start the coroutine only once.
	/// </summary>
	private bool fadeOffStart;
	
	void Start () {
		FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY",true,false);
		fadeObject = (GameObject)Instantiate(Resources.Load("FadeScreenOn"));
		fadeOffStart = false;
	}
	
	
	IEnumerator FadeMgr(){
		Debug.Log("FadEMgr");
		yield return new WaitForSeconds(6.0f);
		GameObject _fadeObject = (GameObject)Instantiate(Resources.Load("FadeScreenOff"));
		FadeScreen _fadeScript = _fadeObject.GetComponent<FadeScreen>();
		while(!_fadeScript.isFinished())
		{
			yield return new WaitForSeconds(0.25f);
		}
		
		Application.LoadLevel("WorldSelect");
	}

	// Update is called once per frame
	void Update () {
		if (fadeObject ==null && !fadeOffStart)
		{
			fadeOffStart = true;
			StartCoroutine(FadeMgr());
		}
	}
}
