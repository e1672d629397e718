/*
 * Stores an achievement id as a PlayerPrefs flag of 1, ignoring percent; the component destroys
 * itself at start.
 */
using UnityEngine;

public class GameCenterELTANIX : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Destroy(gameObject);
	}
	
	public static void ReportAchievement(string id, float percent)
	{
		if(PlayerPrefs.GetInt(id) == 0)
		{
			PlayerPrefs.SetInt(id,1);
		}
	}
}
