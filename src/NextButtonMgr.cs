/*
 * Next-level button that starts locked and unlocks when the current level is complete or a skip
 * credit is spent. Start unlocks it from the stored level state; otherwise it opens the credit
 * prompt when the retry count is a multiple of 7. A "Oui" answer to the Android alert then spends
 * a credit and stores the level as state 3.
 */
using UnityEngine;


public class NextButtonMgr : MonoBehaviour {

	public Texture2D NextUnlock;
	
	private bool	inPurchase;
	private GameObject 	fade;
	private string 	id = "null";
	private bool isUnlock = false;

	void Start () {
		if(MainSingleton.GetSingleton ().isCurrentLevelComplete())
		{
			SetUnlock();
		}
		else if(MainSingleton.GetSingleton ().GetNbRetry() % 7 == 0)
		{
			OnMouseUp();
		}
	}

	void OnEnable()
	{
		// Paired with the removal in OnDisable, so a disabled or destroyed button stops receiving
		// alert answers.
		EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClicked;
	}
	
	void OnDisable()
	{
		EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClicked;
	}

	void alertButtonClicked( string text )
	{
		if(text == "Oui")
		{
			SetUnlock();
			int nbCredit	= 0;
			nbCredit = PlayerPrefs.GetInt("UnlockCredits");
			PlayerPrefs.SetInt("UnlockCredits",nbCredit -1);

			MainSingleton.GetSingleton().SetCurrentLevelComplete(3);
		}
	}

	/// <summary>
	/// With no credits left, the click does nothing.
	/// </summary>
	void UseCredits()
	{
		Debug.Log("Use Credits");
		int nbCredit	= 0;
		nbCredit = PlayerPrefs.GetInt("UnlockCredits");
		if(nbCredit > 0)
		{			
			EtceteraAndroid.showAlert( "Passer le niveau", "Voulez-vous utiliser un credit (" + nbCredit + " restants) et passer le niveau ?", "Oui","Non");
		}
	}
	
	/// <summary>
	/// Loads the next level of the same world; for example, world 2 level 4 loads Level2_5, and
	/// after level 9 it returns to WorldSelect. Calling SetCurrentLevel before ReInit makes the
	/// retry count start at 1.
	/// </summary>
	void GoToNextLevel()
	{
		int currentLevel = MainSingleton.GetSingleton().GetCurrentLevel();
		
		if (currentLevel < MainSingleton.mTotalLevel)
		{
			// World 0 means none chosen; its levels are world 1's, as in level select.
			Application.LoadLevel("Level" + System.Math.Max(MainSingleton.GetSingleton().GetCurrentWorld(), 1)+ "_" + (currentLevel+1));
			MainSingleton.GetSingleton().SetCurrentLevel(currentLevel+1);
		}
		else
		{
			Application.LoadLevel("WorldSelect");
		}
		
		MainSingleton.GetSingleton().ReInit();
		Destroy(this.gameObject);
	}
	
	
	void OnMouseUp() {

		if (isUnlock) {
				GoToNextLevel();
		}else
		{
			UseCredits();
		}
	}

	public void SetUnlock()
	{
		GetComponent<GUITexture>().texture = NextUnlock;
		isUnlock = true;
	}
}
