/*
 * Asks through an Android alert whether to wipe progress; a Yes or Oui answer clears the level and
 * world flags, resets the singleton and reloads the current scene.
 */
using UnityEngine;

public class DeleteSave : MonoBehaviour {
	
	/// <summary>
	/// Subscribing only while enabled keeps a disabled or destroyed object from reacting to alerts.
	/// </summary>
	void OnEnable()
	{
	    EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClicked;
	}

	void OnDisable()
	{
	    EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClicked;
	}
	
	void alertButtonClicked( string text )
	{
	    // Matches the button labels passed to showAlert, in either language.
	    if (text == "Yes" || text == "Oui")
	    {
	    	DeletePlayerSave();
	    	Reload();
	    }
	}
	
	void Reload()
	{
		MainSingleton.GetSingleton().ReInit();
		Application.LoadLevel(Application.loadedLevelName);
		Destroy(gameObject);
	}
	
	void DeletePlayerSave()
	{
		// Covers worlds 1 to 4 and levels 1 to mTotalLevel, the same keys the select screens read;
		// the flags are set to 0 rather than deleted.
		for(int i = 1 ; i < 5 ; i++)
		{
			for(int j = 1 ; j < MainSingleton.mTotalLevel + 1 ; j ++)
			{
				PlayerPrefs.SetInt("IsLevelAchieved" + i + "_" + j, 0);
			}
		}
		for(int i = 1 ; i < 5 ; i++)
		{
			PlayerPrefs.SetInt("IsWorldAchieved" + i , 0);
		}
	}

	void OnMouseUp()
	{
		if(Application.systemLanguage == SystemLanguage.French)
		{
			EtceteraAndroid.showAlert("Supprimer Sauvegarde", "Etes-vous sur de vouloir supprimer la sauvegarde et de recommencer ?", "Oui", "Non");
		}
		else
		{
			EtceteraAndroid.showAlert("Delete Save", "Are you sure you want to clear your progress and start again?", "Yes", "No");
			
		}
	}
}
