/*
 * Shows the elapsed level time, tinted yellow while it is still under the gold limit from
 * MainSingleton and grey once it passes it.
 */
using UnityEngine;

public class TimeDisplay : MonoBehaviour {

	private float mTime;
	private bool bGold;
	
	private bool bPause;
	
	void Start () {
        if (!GetComponent<GUIText>()) {
            print ("Needs a GUIText component!");
            return;
        }
		mTime = 0;
		bGold = true;
		
		bPause = false;
		
		GetComponent<GUIText>().material.SetColor("_TintColor", new Color (0.915f, 0.915f, 0, 1));
		
	}
	
	void Update () {
		
		if (bPause) {
			return;		
		}
		
		// Dividing by timeScale counts real seconds; at timeScale 0.5, a 0.01 delta adds 0.02.
		mTime += Time.deltaTime / Time.timeScale;
		
		GetComponent<GUIText>().text = "" + mTime.ToString("F1");
		
		// The switch to grey happens once, while isGold still compares the live time on each call.
		if (bGold) {
			if (mTime > MainSingleton.GetSingleton().GetTimeToComplete())
			{
				GetComponent<GUIText>().material.SetColor("_TintColor", new Color (0.6f, 0.6f, 0.6f, 1));
				bGold = false;
			}
		}
		
		
	}
	public bool isGold(){
		if(mTime  > MainSingleton.GetSingleton().GetTimeToComplete()){
			return false;
		}
		return true;
	}
	
	public float GetTime(){
		return mTime;
	}
	
	
	public void SetPause(bool b){
		bPause = b;
	}
}
