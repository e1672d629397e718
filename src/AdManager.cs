using UnityEngine;

using Prime31;



public class AdManager : MonoBehaviour 
{		
	/// <summary>
	/// Static, so it survives scene loads and the banner is made once per run. A nonzero "NoAds"
	/// skips it.
	/// </summary>
	static bool bFirst = true;

	void Start () 
	{    
		//On lance la pub que si l'option pub est active
		int bShowAds = PlayerPrefs.GetInt("NoAds");
		if (bShowAds == 0)
		{
			//Na pas recréer la pub en cas de retour de menu	
			if(bFirst == true)
			{
				AdMob.createBanner("ADMOB_AD_UNIT_ID_1", "ADMOB_AD_UNIT_ID_2", AdMobBanner.IABBanner, AdMobLocation.BottomCenter);
				
				bFirst = false;
			}
		}
	}
}
